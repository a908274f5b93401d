using UnityEngine;
using System;						// exception을 쓰기 위함.
using System.Collections;			// ArrayList를 쓰기 위함.
using System.Collections.Generic;	// Dictionary을 쓰기 위함.
using CMiniJSON;

/// <summary>
/// This component has no behaviour of its own.
/// </summary>
public class CShot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {}
	
}
