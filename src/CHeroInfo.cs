using UnityEngine;

/// <summary>
/// One hero of the player's hero list (UserInfo.heroList), filled from the server's home answer.
/// heroName is "HERO1".."HERO6" and its number minus 1 is the index in the list. Counts and prices
/// are kept as the numeric text the server sends; callers int.Parse them.
/// </summary>
public class CHeroInfo
{
	public string heroId;                   //"1".."6", "6"은 숲 나무 수로 잠금 해제
	public string heroName;                 //HERO1..HERO6
	public string heroGameName;             //스테이지 영웅 이름(RedWood, Somi...)
	public string heroKoreaName;
	public string heroDesc;
	public string heroSprite;
	public string heroFaceSprite;
	public string heroGrade;
	public string heroDistance;             //사거리 아이콘 번호
	public string heroPower;                //"1".."5" 파워 아이콘 수
	public string heroLockStar;             //잠금 해제 레벨(별)
	public string heroPrice;                //골드빈 가격
	public string heroLockPrice;            //보석 가격

	public bool heroBuy;
	public bool heroSelect;

	public Vector3 heroVector;              //영웅 목록에서의 위치

	public CHeroSkillInfo heroDefaultSkill;
	public CHeroSkillInfo heroSkill1;
	public CHeroSkillInfo heroSkill2;
	public CHeroSkillInfo heroSkill3;
}
