using UnityEngine;

/// <summary>
/// The jewel store on the object named "UNIBILL": purchase1..purchase5 buy the five jewel packs of
/// the jewel shop (CJewelryMgr). Only what other scripts reach is here so far.
/// </summary>
public class CUnibill : MonoBehaviour {

	public void purchase1()
	{
	}

	public void purchase2()
	{
	}

	public void purchase3()
	{
	}

	public void purchase4()
	{
	}

	public void purchase5()
	{
	}
}
