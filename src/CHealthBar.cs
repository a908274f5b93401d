using UnityEngine;

/// <summary>
/// The health bar on the "HealthBar" child of monsters and of the baby tree, driven by
/// SendMessage: InitHealthBar sets the full value, MinusHealthBar and PlusHealthBar move the
/// current value (kept between 0 and full), and the bar child ("Bar", or the bar field) is scaled
/// along x to the current share of the full value. HealthBarSetEnable(false) only hides the
/// sprites, so the object stays active and still hears the messages.
/// </summary>
public class CHealthBar : MonoBehaviour {

	public Transform bar;					// 줄어드는 막대, 비어있으면 자식 "Bar"

	protected float maxHealth;
	protected float currentHealth;

	protected bool isBarReady = false;
	protected float fullScaleX = 1f;		// 가득 찼을 때의 막대 길이

	// The baby tree sends its life count as an int; it arrives here as a float.
	public void InitHealthBar(float max_health)
	{
		maxHealth = max_health;
		currentHealth = max_health;

		UpdateHealthBar();
	}

	public void MinusHealthBar(float minus_health)
	{
		currentHealth = Mathf.Clamp(currentHealth - minus_health, 0f, maxHealth);

		UpdateHealthBar();
	}

	public void PlusHealthBar(float plus_health)
	{
		currentHealth = Mathf.Clamp(currentHealth + plus_health, 0f, maxHealth);

		UpdateHealthBar();
	}

	public void HealthBarSetEnable(bool enable)
	{
		foreach (Renderer barRenderer in GetComponentsInChildren<Renderer>(true)) {
			barRenderer.enabled = enable;
		}
	}

	/// <summary>
	/// The share of health left, from 0 to 1; 0 before InitHealthBar.
	/// </summary>
	protected float HealthRatio
	{
		get
		{
			if (maxHealth <= 0f) {
				return 0f;
			}
			return currentHealth / maxHealth;
		}
	}

	protected void UpdateHealthBar()
	{
		// The bar's own length is read once, before it is first scaled.
		if (!isBarReady) {
			if (bar == null) {
				bar = transform.FindChild("Bar");
			}
			if (bar != null) {
				fullScaleX = bar.localScale.x;
			}
			isBarReady = true;
		}

		if (bar == null) {
			return;
		}

		Vector3 scale = bar.localScale;
		scale.x = fullScaleX * HealthRatio;
		bar.localScale = scale;
	}
}
