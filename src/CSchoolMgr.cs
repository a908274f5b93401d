using UnityEngine;

/// <summary>
/// One list row; type says which selection step a tap feeds, and index is the row position or, at
/// the school step, the school id.
/// </summary>
public class CSchoolMgr : MonoBehaviour 
{
	public UILabel label;
	public int type;
	public int index;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	//학교 이름 버튼
	public void clickMessage()
	{
		Debug.Log("clickSchool");

		CSchoolListMgr listMgr = GameObject.Find("SchoolSelectList(Clone)").GetComponent<CSchoolListMgr>();

		// type 1 to 4 matches the level, region, district and school steps; any other value
		// ignores the tap.
		if(type == 1)
		{
			listMgr.selectType(index);
		}
		else if(type == 2)
		{
			listMgr.selectCity(index , label.text);
		}
		else if(type == 3)
		{
			listMgr.selectAddr2(index, label.text);
		}
		else if(type == 4)
		{
			listMgr.selectSchool(index.ToString(), label.text);
		}
	}
}
