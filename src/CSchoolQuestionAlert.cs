using UnityEngine;

public class CSchoolQuestionAlert : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void close()
	{
		Destroy(gameObject);
	}

	public void openDetail()
	{
		// Opens the detail page in the external browser, then closes this popup.
		Application.OpenURL(MJCommonDefine.SCHOOL_DETAIL_URL);
		Destroy(gameObject);
	}
}
