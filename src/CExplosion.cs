/*
 * Rotates itself once at start by rotateX degrees about its local x axis.
 */
using UnityEngine;

public class CExplosion : MonoBehaviour
{
    public float rotateX;
	void Start ()
	{
		transform.Rotate(new Vector3(rotateX,0,0));
	}
	
	void Update ()
	{
	
	}
}
