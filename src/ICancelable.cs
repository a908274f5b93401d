/// <summary>
/// Contract for objects that react when an action is cancelled.
/// </summary>
public interface ICancelable
{
	void OnCancel ();
}
