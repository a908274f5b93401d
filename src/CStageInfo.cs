/*
 * Holds the per-stage session state (resources in leaveCount, lives, jewels, score, the chosen
 * hero's attacks and which tree-people menu entries are locked) and fills it when the scene loads.
 * Awake copies values from the UserInfo on a "GameInfo" object when one exists. It then has the
 * CWaveInfoLoader on "GameDatas" load either normal waves or, for stage14 only, infinity waves.
 * Start acts only when "GameInfo" is absent: it builds test mission, stage and hero data so the
 * scene can run on its own. Other components read the public fields and change resources and score
 * through the increment and decrement methods at the end.
 */
using UnityEngine;
using System.Collections.Generic;

public class CStageInfo : MonoBehaviour
{
	public static bool isGameStated = false;
	/// <summary>
	/// Current resource amount. decrementLeaveCount keeps it from going below zero;
	/// incrementLeaveCount adds without any upper limit.
	/// </summary>
	public int leaveCount;
	/// <summary>
	/// When Awake sets it, this is "stage" followed by the stage id, e.g. "stage3".
	/// CreateTestStageLoadData strips the first five characters to get the id back, and every stage
	/// branch in this class compares against it as a string.
	/// </summary>
	[HideInInspector] public string stageName;
	public string stageId;
	/// <summary>
	/// Difficulty string. CreateTestStageLoadData compares it with the CCommonDefine beginner and
	/// expert constants, and any other value falls into that method's last branch.
	/// </summary>
	[HideInInspector] public string stageLevel;
	[HideInInspector] public string gameLevel;
	public int lifeCount;
	public int jewelCount;
	public int scoreCount;
	
	/// <summary>
	/// Hero built by CreateTestHeroLoadData when the scene starts without "GameInfo". It must be
	/// one of the names GetDefaultHeroInfo handles, or stageHeroInfo ends up null.
	/// </summary>
	public string testSelectHeroName = "RedWood";
	public CStageHeroInfo stageHeroInfo;

	/// <summary>
	/// Stays "None" unless Awake takes its general branch, which reads the sponsor for this stage
	/// id from UserInfo. The stage0 branch sets it back to "None".
	/// </summary>
	public string sponsorName = "None";

	/// <summary>
	/// Menu entry names. LockMenuItem changes an entry in place by appending "Lock", so a locked
	/// entry no longer equals its plain name.
	/// </summary>
	public string[] episodeCreateTreePeopleNames = new string[]
	{
		"IndianBoy", "RedFox", "IvyGirl", "Toya"
	};
	
	/// <summary>
	/// Assigned only when Awake finds a "GameInfo" object.
	/// </summary>
	public UserInfo userInfo;
	/// <summary>
	/// Set to true in Awake only when stageName is "stage14". CStageInfoLabel reads it to show
	/// score instead of jewels and the wave number without a total.
	/// </summary>
	public bool isInfinityMode;
	
	protected CWaveInfoLoader waveInfoLoader;

	/// <summary>
	/// Called from Start when there is no "GameInfo" object, so a scene opened directly still has a
	/// hero.
	/// </summary>
	public void CreateTestHeroLoadData()
	{
		stageHeroInfo = GetDefaultHeroInfo(testSelectHeroName);
	}
	

	/// <summary>
	/// Builds a new set of basic, skill and upgrade attacks for a hero, chosen by exact,
	/// case-sensitive name comparison. Any name outside the six handled here, null included,
	/// returns null. Each call creates new CAttackInfo objects. Every attack in every branch passes
	/// CCommonDefine.TARGET_TYPE_HERO as its last argument.
	/// </summary>
	public CStageHeroInfo GetDefaultHeroInfo(string hero_name)
	{
		CStageHeroInfo stage_hero_info = null;

		if (hero_name == "RedWood")
		{
			// Normal
			var target_type = CCommonDefine.TARGET_TYPE_HERO;
			CAttackInfo basic_attack_info = new CAttackInfo(1.2f,
			                                                16f,
			                                                "Single",
			                                                0,
			                                                "Direct",
			                                                10f,
			                                                0.6f,
			                                                0f,
			                                                "Default",
			                                                "SmallExplosion", string.Empty, 
			                                                0f, 0f, 0f, 0f, 0f, 0f, 0f,
			                                                0, 0f, target_type);
			// Skill
			CAttackInfo skill_attack_info = new CAttackInfo(1.2f,
			                                                0,
			                                                "Single",
			                                                0,
			                                                "Zone",
			                                                0f,
			                                                0f,
			                                                0f,
			                                                "Slow",
			                                                string.Empty, string.Empty,
			                                                0.4f, 4.5f, 0f, 0f, 0f, 0f, 0f,
			                                                0, 0f, target_type);

			// Upgrade
			CAttackInfo upgrade_attack_info = new CAttackInfo(1.2f,
			                                                  15f,
			                                                  "Multi",
			                                                  0.5f,
			                                                  "Boom",
			                                                  0f,
			                                                  0f,
			                                                  0f,
			                                                  "Default",
			                                                  "GroundExplosionText", string.Empty,
			                                                  0f, 0f, 0f, 0f, 0f, 0f, 0f,
			                                                  0, 0f, target_type);
			// Every hero built in this method passes null as the second argument of
			// CStageHeroInfo.
			stage_hero_info = new CStageHeroInfo("RedWood", basic_attack_info, null, skill_attack_info, upgrade_attack_info);
		}
		else if (hero_name == "Somi")
		{
			// Normal
			var target_type = CCommonDefine.TARGET_TYPE_HERO;
			CAttackInfo basic_attack_info = new CAttackInfo(1.2f, 
			                                                14f,
			                                                "Single",
			                                                0,
			                                                "Direct",
			                                                10f, 
			                                                0.6f, 
			                                                0,
			                                                "Default",
			                                                "SmallExplosion2", string.Empty, 
			                                                0f, 0f, 0f, 0f, 0f, 0f, 0f,
			                                                0, 0f, target_type);
			// Skill
			CAttackInfo skill_attack_info = new CAttackInfo(0f, 
			                                                10f,
			                                                "Single", 
			                                                0, 
			                                                "Direct",
			                                                0, 
			                                                0f, 
			                                                0.5f, 
			                                                "Default",
			                                                "SmallExplosion", string.Empty, 
			                                                0f, 0f, 0f, 0f, 0f, 0f, 0f,
			                                                5,
			                                                20f, target_type);
			// Upgrade
			CAttackInfo upgrade_attack_info = new CAttackInfo(0f,
			                                                  0f,
			                                                  "Single",
			                                                  0f,
			                                                  "Continue",
			                                                  0f,
			                                                  0f,
			                                                  2f,
			                                                  "Default",
			                                                  "SmallExplosion", string.Empty, 
			                                                  0f, 0f, 1f, 
			                                                  4f, 5f, 0f, 0f,
			                                                  0, 0f, target_type);
			stage_hero_info = new CStageHeroInfo("Somi", basic_attack_info, null, skill_attack_info, upgrade_attack_info);
		}
		else if (hero_name == "Manko")
		{
			// Normal
			var target_type = CCommonDefine.TARGET_TYPE_HERO;
			CAttackInfo basic_attack_info = new CAttackInfo(1.2f, 
			                                                24f,
			                                                "Multi", 
			                                                1f, 
			                                                "Parabola",
			                                                20f, 
			                                                0.6f, 
			                                                0, 
			                                                "Slow", 
			                                                "GroundRockHitBrown", string.Empty, 0.5f, 0.5f, 0f, 0f, 0f, 0f, 0f,
			                                                0, 0f, target_type);
			// Skill
			CAttackInfo skill_attack_info = new CAttackInfo(0f, 
			                                                20f,
			                                                "Multi", 
			                                                2.4f, 
			                                                "Direct",
			                                                0f, 
			                                                0f,
			                                                0f, 
			                                                "Slow", 
			                                                "GroundRockHitBrown2", string.Empty, 0.7f, 2.5f, 0f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			// Upgrade
			CAttackInfo upgrade_attack_info = new CAttackInfo(1f,
			                                                  0f,
			                                                  "Multi",
			                                                  0.9f,
			                                                  "Instant",
			                                                  10f,
			                                                  0.6f,
			                                                  0f,
			                                                  "Slow",
			                                                  "GroundRockHitBrown3", string.Empty, 0.7f, 3f, 0f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			stage_hero_info = new CStageHeroInfo("Manko", basic_attack_info, null, skill_attack_info, upgrade_attack_info);
		}
		else if (hero_name == "Morae")
		{
			// Normal
			var target_type = CCommonDefine.TARGET_TYPE_HERO;
			CAttackInfo basic_attack_info = new CAttackInfo(1.2f, 
			                                                18.85f,
			                                                "Single", 
			                                                0, 
			                                                "Direct",
			                                                10f, 
			                                                0.6f, 
			                                                0, 
			                                                "Default", 
			                                                "CFX3_Hit_Misc_A (Green)", string.Empty, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			// Skill
			CAttackInfo skill_attack_info = new CAttackInfo(1.2f, 
			                                                0, 
			                                                "Single", 
			                                                0, 
			                                                "Continue", 
			                                                0,
			                                                0f, 
			                                                7.5f, 
			                                                "Default", 
			                                                "ElectronicBoltHit", string.Empty, 0f, 0f, 
			                                                1f, 0f, 15f, 0f, 0f,
			                                                0, 0f, target_type);
			// Upgrade
			CAttackInfo upgrade_attack_info = new CAttackInfo(0f,
			                                                  0f,
			                                                  "Single",
			                                                  0f,
			                                                  "Instant",
			                                                  0,
			                                                  0f,
			                                                  6.5f,
			                                                  "Default",
			                                                  "SmallExplosion", string.Empty, 0f, 5f, 
			                                                  0f, 0f, 0f, 0f, 0f,
			                                                  0, 0f, target_type);
			stage_hero_info = new CStageHeroInfo("Morae", basic_attack_info, null, skill_attack_info, upgrade_attack_info);
		}
		else if (hero_name == "Nimbu")
		{
			// Normal
			var target_type = CCommonDefine.TARGET_TYPE_HERO;
			CAttackInfo basic_attack_info = new CAttackInfo(1.2f, 
			                                                16f,
			                                                "Single", 
			                                                0, 
			                                                "Direct",
			                                                10f, 
			                                                0.6f, 
			                                                0, 
			                                                "Default",
			                                                "SmallExplosion2", string.Empty, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			// Skill
			CAttackInfo skill_attack_info = new CAttackInfo(1.2f, 
			                                                35f,
			                                                "Single", 
			                                                0, 
			                                                "Direct", 
			                                                10f,
			                                                0.6f, 
			                                                0, 
			                                                "Default", 
			                                                "SmallExplosion", string.Empty, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			// Upgrade
			CAttackInfo upgrade_attack_info = new CAttackInfo(1.2f,
			                                                  0,
			                                                  "Single",
			                                                  0f,
			                                                  "Continue",
			                                                  0f,
			                                                  0f,
			                                                  0f,
			                                                  "Default",
			                                                  "LemonSolider", string.Empty, 0f, 0f, 4f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			stage_hero_info = new CStageHeroInfo("Nimbu", basic_attack_info, null, skill_attack_info, upgrade_attack_info);
		}
		else if (hero_name == "BrireVel")
		{
			// Normal
			var target_type = CCommonDefine.TARGET_TYPE_HERO;
			CAttackInfo basic_attack_info = new CAttackInfo(1.2f,
			                                                15f,
			                                                "Single", 
			                                                0,
			                                                "Direct",
			                                                10f, 
			                                                0.6f, 
			                                                0, 
			                                                "Default",
			                                                "SmallExplosion2", string.Empty, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			// Skill
			CAttackInfo skill_attack_info = new CAttackInfo(1.2f, 
			                                                25f,
			                                                "Multi", 
			                                                1, 
			                                                "Direct", 
			                                                20f, 
			                                                0.6f, 
			                                                0, 
			                                                "Default", 
			                                                "SmokePuffs", string.Empty, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			// Upgrade
			CAttackInfo upgrade_attack_info = new CAttackInfo(0f,
			                                                  20f,
			                                                  "Single",
			                                                  0f,
			                                                  "Instant",
			                                                  0f,
			                                                  0f,
			                                                  2f,
			                                                  "Default", 
			                                                  "Hit_A Yellow", string.Empty, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0f, target_type);
			stage_hero_info = new CStageHeroInfo("BrireVel", basic_attack_info, null, skill_attack_info, upgrade_attack_info);
		}
		// Still null when no branch matched the name.
		return stage_hero_info;
	}
	
	
	/// <summary>
	/// Static, so every reader of CStageInfo.userId sees the value from the last Awake that found
	/// "GameInfo". Being static, it keeps that value across scene loads.
	/// </summary>
	public static string userId = "";
	/// <summary>
	/// Unity runs this before any Start in the scene, so CStageInfoLabel and other components
	/// already see the stage values and isInfinityMode in their own Start.
	/// </summary>
	void Awake()
	{
		// When the scene is entered from the stage list, "GameInfo" carries the player's choices.
		// When it is absent, these fields keep their serialized values and Start fills in test
		// data later.
		GameObject gameinfo = GameObject.Find("GameInfo");

		if (gameinfo != null)
		{
			userInfo = gameinfo.GetComponent<UserInfo>();

			// Stage List에서 Stage를 선택했을 경우, 이곳에서 게임 정보를 설정함(임시)
			stageName = "stage" + userInfo.getStageId();
			stageId = userInfo.getStageId();
			userId = userInfo.getUserId();

			// May be null. Only the general branch below uses it, and that branch skips the
			// locking step when it is null.
			CStage stage = userInfo.getStage(userInfo.getStageId());
			
			// Stage 0 ignores the saved settings. It always uses hero RedWood, 100 lives, no
			// resources and no jewels. Three of the four tree-people entries are locked, leaving
			// only IndianBoy selectable.
			if(stageName == "stage0")
			{
				stageHeroInfo = GetDefaultHeroInfo("RedWood");	// 스테이지 맵에서 StartButton에서 영웅을 선택하는 걸로 변경되서 그 설정을 넣은 것임(임시)
				leaveCount = 0;
				stageLevel = "beginner"; //난이도
				gameLevel = "easy";
				lifeCount = 100;
				jewelCount = 0;
				LockMenuItem("RedFox");
				LockMenuItem("IvyGirl");
				LockMenuItem("Toya");
				sponsorName = "None";
			}
			else if(stageName == "stage14")
			{
				// Stage 14 uses fixed life and resources and reads only the hero from UserInfo. It
				// never assigns gameLevel, jewelCount or sponsorName, so those keep whatever
				// values they already had.
				lifeCount = 20;		// easy default life
				leaveCount = 450;	// easy default resource
				stageLevel = "master"; //난이도

				// 따로 GameLevel 선택화면 없으므로 그냥 Preference의 정보 사용함
				stageHeroInfo = userInfo.getStageHeroInfo();
			}
			else
			{
				// General case: every value comes from UserInfo. Lives and resources are looked up
				// by the difficulty read here, so stageLevel must be assigned before those two
				// calls.
				stageLevel = userInfo.getStageLevel(); //난이도
				stageHeroInfo = userInfo.getStageHeroInfo();
				jewelCount = userInfo.getJewelryCount();
				lifeCount = userInfo.getStageLifeCount(stageLevel);
				leaveCount = userInfo.getStageLeaveCount(stageLevel);
				gameLevel = userInfo.getGameLevel();
				sponsorName = userInfo.getStageSponsorName(stageId);
				
				Debug.Log("stage level : " + stageLevel.ToLower());
				Debug.Log("game level : " + gameLevel.ToLower());

				// 나무부족 캐릭터들은 일시적으로 Lock되어있는 상태로 가지고 있다가 지운다.
				if (stage != null)
				{
					// The stage's dictionary is indexed by difficulty, and the entry is cast to
					// List<object>. Each element's ToString gives a name to lock; e.g. an entry of
					// "RedFox" turns the menu name into "RedFoxLock".
					List<object> limit_treepeople_list = (List<object>)stage.limitTreepeopleDic[stageLevel];
					
					for (int count = 0; count < limit_treepeople_list.Count; count++)
					{
						string tree_people_name = limit_treepeople_list[count].ToString();
						LockMenuItem(tree_people_name);
					}
				}
			}
		}
			
		// This runs whether or not "GameInfo" exists, so the scene always needs a "GameDatas"
		// object with a CWaveInfoLoader.
		waveInfoLoader = GameObject.Find("GameDatas").GetComponent<CWaveInfoLoader>();
		
		// The check uses stageName. Without "GameInfo", the result therefore depends on the
		// serialized name.
		if (stageName == "stage14")
		{
			isInfinityMode = true;
			waveInfoLoader.LoadInfinityWaveInfo();
		}
		else
		{
			waveInfoLoader.LoadWaveInfo();
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		GameObject gameinfo = GameObject.Find ("GameInfo");
		
		// Test setup runs only without "GameInfo". All three calls work from the serialized
		// stageName and stageLevel, because Awake did not overwrite them in that case.
		if(gameinfo == null)
		{
			// Mission data comes first. It reads the monster total from the wave loader that Awake
			// has already told to load its waves.
			CreateMissionLoadData();
			CreateTestStageLoadData();

			// 전체 맵 없을 때 테스트를 위한 것
			CreateTestHeroLoadData();
		}
	}

	/// <summary>
	/// Appends "Lock" to every entry equal to the given name. A second call with the same name does
	/// nothing, because the entry is then e.g. "ToyaLock" and no longer matches. Names not in the
	/// array are ignored.
	/// </summary>
	public void LockMenuItem(string treepeople_name)
		{
		for (int index = 0; index < episodeCreateTreePeopleNames.Length; ++index)
			{
			if (episodeCreateTreePeopleNames[index] == treepeople_name)
				{
				episodeCreateTreePeopleNames[index] = episodeCreateTreePeopleNames[index] + "Lock";
				}
			}
		}
	
	/// <summary>
	/// Fills lives and resources from a fixed table keyed by stage name and difficulty, for runs
	/// without "GameInfo". stageName must have at least five characters. Example: "stage7" gives
	/// stageId "7", and at the expert level it sets 4 lives and 600 resources. A stage name missing
	/// from the table changes only stageId.
	/// </summary>
	public void CreateTestStageLoadData()
	{
		stageId = stageName.Remove(0, 5);
		// Stage 0 sets values only at the beginner level; other levels leave lives, resources and
		// jewels unchanged. This is the only branch that assigns jewelCount.
		if(stageName == "stage0")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 100;
				leaveCount = 0;	// 스테이지 0에서는 고정으로 0으로 초기화 
				jewelCount = 0;	// 스테이지 0에서는 고정으로 0으로 초기화 
				
				LockMenuItem("RedFox");
				LockMenuItem("IvyGirl");
				LockMenuItem("Toya");
			}
		}
		else if(stageName == "stage1")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 10;
				leaveCount = 400;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5;
				leaveCount = 450;
			}
			else 
			{
				// Any level other than beginner or expert lands in this final branch. In most
				// stages this branch also locks one tree-people entry.
				lifeCount = 1;
				leaveCount = 920;
				LockMenuItem("IndianBoy");
			}
		} 
		else if(stageName == "stage2")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 10;
				leaveCount = 400;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5;
				leaveCount = 800;
			}
			else 
			{
				lifeCount = 10;
				leaveCount = 1100;
				LockMenuItem("Toya");
			}
		} 
		else if(stageName == "stage3")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 10;
				leaveCount = 600;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5;
				leaveCount = 950;
			}
			else 
			{
				lifeCount = 1;
				leaveCount = 1600;
				LockMenuItem("IndianBoy");
			}
		} 
		else if(stageName == "stage4")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 10;
				leaveCount = 350;
				LockMenuItem("RedFox");
			}
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5;
				leaveCount = 550;
				LockMenuItem("RedFox");
			}
			else 
			{
				lifeCount = 1;
				leaveCount = 550;
				LockMenuItem("RedFox");
				LockMenuItem("IndianBoy");
			}
		} 
		else if(stageName == "stage5")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 10;
				leaveCount = 500;
				LockMenuItem("RedFox");
			}
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5;
				leaveCount = 550;
				LockMenuItem("RedFox");
			}
			else 
			{
				lifeCount = 1;
				leaveCount = 600;
				LockMenuItem("RedFox");
			}
		} 
		else if(stageName == "stage6")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 5000;
				leaveCount = 600;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5000;
				leaveCount = 850;
			}
			else 
			{
				lifeCount = 5000;
				leaveCount = 1300;
				LockMenuItem("IndianBoy");
			}
		} 
		else if(stageName == "stage7")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 8;
				leaveCount = 500;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 4;
				leaveCount = 600;
			}
			else 
			{
				lifeCount = 1;
				leaveCount = 1350;
				LockMenuItem("IvyGirl");
			}
		} 
		else if(stageName == "stage8")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 10;
				leaveCount = 750;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5;
				leaveCount = 900;
			}
			else 
			{
				lifeCount = 100;
				leaveCount = 1600;
				LockMenuItem("RedFox");
			}
		} 
		else if(stageName == "stage9")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 5000;
				leaveCount = 650;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5000;
				leaveCount = 850;
			}
			else 
			{
				lifeCount = 100;
				leaveCount = 1300;
				LockMenuItem("IvyGirl");
			}
		} 
		else if(stageName == "stage10")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 5000;
				leaveCount = 550;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5000;
				leaveCount = 1000;
			}
			else 
			{
				lifeCount = 100;
				leaveCount = 1500;
				LockMenuItem("Toya");
			}
		} 
		else if(stageName == "stage11")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 5000;
				leaveCount = 550;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5000;
				leaveCount = 950;
			}
			else 
			{
				lifeCount = 100;
				leaveCount = 1600;
				LockMenuItem("Toya");
			}
		} 
		else if(stageName == "stage12")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 5000;
				leaveCount = 550;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5000;
				leaveCount = 850;
			}
			else 
			{
				lifeCount = 100;
				leaveCount = 1700;
				LockMenuItem("IndianBoy");
			}
		} 
		else if(stageName == "stage13")
		{
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 10;
				leaveCount = 450;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 5000;
				leaveCount = 950;
			}
			else 
			{
				lifeCount = 100;
				leaveCount = 1300;
				LockMenuItem("RedFox");
			}
		}
		else if(stageName == "stage14")
		{
			// All three difficulty branches give the same 20 lives and 450 resources, the same
			// fixed values Awake uses for this stage.
			if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_BEGINNER) 
			{
				lifeCount = 20;
				leaveCount = 450;
			} 
			else if(stageLevel == CCommonDefine.STAGELEVEL_TYPE_EXPERT) 
			{
				lifeCount = 20;
				leaveCount = 450;
			}
			else 
			{
				lifeCount = 20;
				leaveCount = 450;
			}
		}
	}
	
	/// <summary>
	/// Builds test mission data keyed by mission number and hands it to the CMissionInfo on
	/// "GameDatas". Each mission is a dictionary with "name", "count" and "complated" entries, and
	/// every value is stored as a string.
	/// </summary>
	public void CreateMissionLoadData()
	{		
		Dictionary<string, object> mission1 = new Dictionary<string, object>();	// 나무 미션정보
		mission1.Add("name", string.Empty);	// NO NAME INFO
		mission1.Add("count", "1");
		mission1.Add("complated", "False");
		
		Dictionary<string, object> mission2 = new Dictionary<string, object>();	// 골든타입 미션정보
		mission2.Add("name", string.Empty);	// NO NAME INFO
		mission2.Add("count", "4");
		mission2.Add("complated", "False");
		
		Dictionary<string, object> mission3 = new Dictionary<string, object>();	// 생명력 미션정보
		mission3.Add("name", string.Empty);	// NO NAME INFO
		mission3.Add("count", "3");
		mission3.Add("complated", "False");
		
		Dictionary<string, object> mission4 = new Dictionary<string, object>();	// 인디안보이 미션정보
		mission4.Add("name", "IndianBoy");
		mission4.Add("count", "3");
		mission4.Add("complated", "False");
		
		Dictionary<string, object> mission5 = new Dictionary<string, object>();	// 시간 미션정보
		mission5.Add("name", string.Empty);	// NO NAME INFO
		mission5.Add("count", string.Empty);	// NO NAME INFO
		mission5.Add("complated", "False");
		
		Dictionary<string, object> mission6 = new Dictionary<string, object>();	// 래빗 미션정보
		mission6.Add("name", "Rabbit");
		mission6.Add("count", "3");
		mission6.Add("complated", "False");
		
		Dictionary<string, object> mission7 = new Dictionary<string, object>();	// 자원 미션정보
		mission7.Add("name", string.Empty);	// NO NAME INFO
		mission7.Add("count", "100");
		mission7.Add("complated", "False");
		
		Dictionary<string, object> mission8 = new Dictionary<string, object>();	// 퍼펙트 미션정보
		mission8.Add("name", string.Empty);	// NO NAME INFO
		mission8.Add("count", "3");
		mission8.Add("complated", "False");
		
		// Only missions 1, 2, 6 and 8 are added. Keys are the mission numbers as strings, and
		// Dictionary.Add throws if the same key is added twice.
		Dictionary<string, object> mission_dic_Level1 = new Dictionary<string, object>();	// 레벨1에 해당하는 미션정보 모음
		
		mission_dic_Level1.Add("1", mission1);
		mission_dic_Level1.Add("2", mission2);
		mission_dic_Level1.Add("6", mission6);
		mission_dic_Level1.Add("8", mission8);
		
		GameObject gameData = GameObject.Find("GameDatas");
		CMissionInfo missionInfo = gameData.GetComponent<CMissionInfo>();
		
		// Reads totalAppearMonsterCount from the same loader that Awake asked to load its waves
		// before Start called this method.
		missionInfo.InitMissionInfo(mission_dic_Level1, gameData.GetComponent<CWaveInfoLoader>().totalAppearMonsterCount);
	}
	
	// 자원을 증가시킨다.
	public void incrementLeaveCount(int increment_count)
	{
		// No upper bound; e.g. 450 plus 50 gives 500.
		leaveCount += increment_count;
	}
	
	// 스코어 증가시킨다.
	public void incrementScoreCount(int score_count)
	{
		// Score is only ever added to here. CStageInfoLabel shows it in infinity mode.
		scoreCount += score_count;
	}

	// 자원을 감소시킨다.
	public void decrementLeaveCount(int decrement_count)
	{
		leaveCount -= decrement_count;
		// Clamps at zero: with 300 resources, subtracting 450 leaves 0 rather than -150.
		if (leaveCount < 0) {
			leaveCount = 0;	
		}
	}
}
