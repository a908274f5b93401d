using UnityEngine;

public class CHeroSelect : MonoBehaviour {
    public GameObject heroMgr;
    protected UserInfo userInfo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// The row's GameObject name is the key UserInfo uses to find the hero, so rows must be named
    /// after their hero.
    /// </summary>
    void OnClick()
    {
        Debug.Log("click hero");
        userInfo = GameObject.Find ("GameInfo").GetComponent<UserInfo>();
        userInfo.setHero (this.gameObject.name);
    }
}
