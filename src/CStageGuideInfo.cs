using UnityEngine;

public class CStageGuideInfo : MonoBehaviour {

	public UILabel wave;
	public UILabel life;
	public UILabel heroBase;

	public GameObject rule1;
	public GameObject rule2;
	public GameObject rule3;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Only the three labels are set. The rule objects are left untouched.
	/// </summary>
	public void Init(string waveNum, string lifeNum, string heroBaseNum) {
		wave.text = waveNum;
		life.text = lifeNum;
		heroBase.text = heroBaseNum;
	}
}
