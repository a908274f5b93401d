using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One stage of a stage group (UserInfo.stageGroupDic), filled from the server's home answer. The
/// stage the player picked has selectStage set. Note the mixed spellings leaveCountBeginner /
/// leavecountExpert / leavecountMaster and behindStroyAtlas, which callers use as they are.
/// </summary>
public class CStage
{
	public string stageId;
	public string iconSpriteName;
	public string lableName;
	public string sponsorName;
	public string treeName;                 //이 스테이지에서 심은 나무 이름, 없으면 String.Empty

	public int grade;                       //별 수, 0이면 아직 클리어 못함
	public int episode;                     //1..3
	public int treeCount;

	public bool selectStage;

	//시작 나뭇잎
	public int leaveCountBeginner;
	public int leavecountExpert;
	public int leavecountMaster;

	//생명
	public int lifecountBeginner;
	public int lifecountExpert;
	public int lifecountMaster;

	//보상 골드빈
	public float goldBeginner;
	public float goldExpert;
	public float goldMaster;

	// Empty means the stage has no behind story.
	public string behindStroyAtlas = System.String.Empty;
	public List<object> behindStoryList = new List<object>();

	/// <summary>
	/// Tree-people names locked in the stage, by stage level ("beginner", "expert", "master"), each
	/// a List&lt;object&gt; of names. All three keys are always there.
	/// </summary>
	public Dictionary<string, object> limitTreepeopleDic = new Dictionary<string, object>() {
		{ "beginner", new List<object>() },
		{ "expert", new List<object>() },
		{ "master", new List<object>() },
	};
}
