using UnityEngine;

/// <summary>
/// Menu-side constants: the server address and endpoint names, PlayerPrefs keys, and Resources
/// paths (no file extension, as Resources.Load expects). A prefab's file name is also the name its
/// instance gets, plus "(Clone)", which other scripts look up with GameObject.Find.
/// </summary>
public static class MJCommonDefine
{
	/// <summary>
	/// The game server. Ends with a slash so an endpoint name can be appended directly. The start
	/// replaces it from its setting; the default is the local server.
	/// </summary>
	public static string API_ADDR = "http://127.0.0.1:8080/";

	// Sent with the home request as "ver".
	public static string GAME_VERSION_NUM = "1.0.0";

	//서버 API
	public static string API_MESSAGE_READ = "messageread";
	public static string API_MESSAGE_DELETE = "messagedelete";
	public static string API_SCHOOL = "school";

	//웹 페이지
	public static string UPDATE_URL = "http://localhost/update";
	public static string SCHOOL_DETAIL_URL = "http://localhost/school";

	// PlayerPrefs keys. Each holds "True"/"False" (bool.ToString), and true means the setting is
	// off; a missing key counts as on.
	public static string SETTING_BGM_ON_OFF = "SETTING_BGM_ON_OFF";
	public static string SETTING_SOUND_ON_OFF = "SETTING_SOUND_ON_OFF";
	public static string SETTING_VIBRATION_ON_OFF = "SETTING_VIBRATION_ON_OFF";

	//메뉴 프리팹
	public static string HEROBOOK_PREFAB_PATH = "Menu/Prefabs/HeroBookPref";
	public static string HERO_PREFAB_PATH = "Menu/Prefabs/HeroPref";
	public static string GOLDBEAN_PREFAB_PATH = "Menu/Prefabs/GoldBean";
	public static string JEWELRY_PREFAB_PATH = "Menu/Prefabs/Jewelry";
	public static string CERTIFICATE_PREFAB_PATH = "Menu/Prefabs/Certificate";
	public static string SETTING_PREFAB_PATH = "Menu/Prefabs/SetPref";
	public static string STAGE_LIST_PREFAB_PATH = "Menu/Prefabs/StageList";
	public static string STAGE_PREFAB_PATH = "Menu/Prefabs/StageListIcon";
	public static string COMMING_SOON_STAGE_PREFAB_PATH = "Menu/Prefabs/CommingSoonStage";
	public static string MESSAGE_LIST_PREFAB_PATH = "Menu/Prefabs/MessageList";
	public static string MESSAGE_PREFAB_PATH = "Menu/Prefabs/Message";
	public static string MESSAGE_LETTER_PREFAB_PATH = "Menu/Prefabs/M_Letter";
	public static string MESSAGE_EVENT_PREFAB_PATH = "Menu/Prefabs/M_Event";
	public static string MESSAGE_ALARM_PREFAB_PATH = "Menu/Prefabs/M_Alarm";
	public static string MESSAGE_FOREST_PREFAB_PATH = "Menu/Prefabs/M_Forest";
	public static string SCHOOL_LIST_PREFAB_PATH = "Menu/Prefabs/SchoolSelectList";
	public static string SCHOOL_PREFAB_PATH = "Menu/Prefabs/School";
	public static string INFINITE_MODE_GUIDE_PREFAB_PATH = "Menu/Prefabs/InfiniteModeGuide";
	public static string RANKING_SCHOOL_PREFAB_PATH = "Menu/Prefabs/RankingSchool";
	public static string RANKINGUP_CONGRATULATION_PREFAB_PATH = "Menu/Prefabs/RankingUpCongratulation";
	public static string MISSION_PREFAB_PATH = "Common/Prefabs/Mission";

	//결과 프리팹
	public static string INFINITE_RESULT_PREFAB_PATH = "Stage/Prefabs/Common/InfiniteResult";
	public static string RANKINGUP_RESULT_PREFAB_PATH = "Stage/Prefabs/Common/RankingUpResult";
	public static string RESULT_LOSE_HERO_PREFAB_PATH = "Stage/Prefabs/Common/ResultLoseHero";

	// Sounds. Every path lies in a folder named "Sounds".
	public static string SOUND_COMMON_BUTTON = "Common/Sounds/Button";
	public static string SOUND_COMMON_POPUP = "Common/Sounds/Popup";
	public static string SOUND_MENU_MAP = "Menu/Sounds/MapMusic";
	public static string SOUND_MENU_LEVELUP = "Menu/Sounds/LevelUp";
	public static string SOUND_CERTIFICATE_LEVELUP = "Menu/Sounds/CertificateLevelUp";
	public static string SOUND_UPGRADE = "Menu/Sounds/Upgrade";

	public static string SOUND_REDWOOD_SELECT = "Menu/Sounds/Heroes/RedWoodSelect";
	public static string SOUND_SOMI_SELECT = "Menu/Sounds/Heroes/SomiSelect";
	public static string SOUND_MANCO_SELECT = "Menu/Sounds/Heroes/MankoSelect";
	public static string SOUND_MORAE_SELECT = "Menu/Sounds/Heroes/MoraeSelect";
	public static string SOUND_NIMBU_SELECT = "Menu/Sounds/Heroes/NimbuSelect";
	public static string SOUND_DOUBELA_SELECT = "Menu/Sounds/Heroes/BrireVelSelect";

	public static string SOUND_REDWOOD_BUY = "Menu/Sounds/Heroes/RedWoodBuy";
	public static string SOUND_SOMI_BUY = "Menu/Sounds/Heroes/SomiBuy";
	public static string SOUND_MANCO_BUY = "Menu/Sounds/Heroes/MankoBuy";
	public static string SOUND_MORAE_BUY = "Menu/Sounds/Heroes/MoraeBuy";
	public static string SOUND_NIMBU_BUY = "Menu/Sounds/Heroes/NimbuBuy";

	public static string SOUND_GAME_WIN = "Stage/Sounds/Results/Win";
	public static string SOUND_GAME_LOSE = "Stage/Sounds/Results/Lose";
	public static string SOUND_GAME_RESULT_WIN = "Stage/Sounds/Results/ResultWin";
	public static string SOUND_GAME_RESULT_LOSE = "Stage/Sounds/Results/ResultLose";
}
