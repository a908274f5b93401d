using UnityEngine;
using System;						// exception을 쓰기 위함.
using System.Collections;			// ArrayList를 쓰기 위함.
using System.Collections.Generic;	// Dictionary을 쓰기 위함.
using CMiniJSON;

public class CShotEffectParticle : MonoBehaviour {

	public string materialName;
	
	// Use this for initialization
	void Start () {
		// materialName is a file name under Stage/Sprites/Materials. An unknown name yields null.
		Material shotEffectMaterial = (Material)Resources.Load("Stage/Sprites/Materials/" + materialName);
		SpriteRenderer sprite = this.gameObject.GetComponent<SpriteRenderer>();
		sprite.material = shotEffectMaterial;
	}
	
	// Update is called once per frame
	void Update () {}
	
}
