/*
 * Holds one school ranking row's labels and three rank sprites; it has no logic of its own.
 */
using UnityEngine;

public class CRankingSchoolMgr : MonoBehaviour {

	public UILabel rankingLabel;
	public UILabel schoolNameLabel;
	public UILabel pointLabel;
	public GameObject ranking1Sprite;
	public GameObject ranking2Sprite;
	public GameObject ranking3Sprite;

	void Start () {
	
	}

	void Update () {
	
	}
}
