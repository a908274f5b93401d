/*
 * Holds the game's resource paths and setting strings, plus helpers that build per-name paths by
 * string concatenation. Paths without an extension are relative to a Resources folder;
 * CFenceShield and CDescriptionPopupRepository pass them to Resources.Load. The fields are public
 * static but not readonly, so any code can reassign them at run time. The helpers do no checks: a
 * null name vanishes from the result, because C# concatenation treats null as empty, and a wrong
 * name only shows up as a failed load.
 */
using UnityEngine;

public class CCommonDefine : MonoBehaviour
{
    /// <summary>
    /// Unlike the other paths, this one is rooted at Assets and ends with a slash, so file names
    /// are appended directly.
    /// </summary>
    public static string EDITOR_RESOURCES_PATH = "Assets/EditorResources/";
    /// <summary>
    /// Stage level names, kept apart from the game level names below.
    /// </summary>
    public static string STAGELEVEL_TYPE_BEGINNER = "beginner";
    public static string STAGELEVEL_TYPE_EXPERT = "expert";
    public static string STAGELEVEL_TYPE_MASTER = "master";
    
    public static string GAMELEVEL_TYPE_EASY = "easy";
    public static string GAMELEVEL_TYPE_NORMAL = "normal";
    public static string GAMELEVEL_TYPE_HARD = "hard";
    
    /// <summary>
    /// Target type strings, spelled with leading capitals, unlike the level strings.
    /// </summary>
    public static string TARGET_TYPE_HERO = "Hero";
    public static string TARGET_TYPE_TREEPEOPLE = "TreePeople";
    public static string TARGET_TYPE_FENCE = "Fence";
    public static string TARGET_TYPE_TRANSFORMATION = "Transformation";
    
    
    public static string RESULT_PREFAB_PATH = "Stage/Prefabs/Common/Result";
    public static string STOP_PREFAB_PATH = "Stage/Prefabs/Common/Stop";
    
    //토야 아이 얼굴
    public static string IVYGIRL_PREFAB_PATH = "Stage/Prefabs/TreePeople/IvyGirl";
    public static string TOYA_PREFAB_PATH = "Stage/Prefabs/TreePeople/Toya";
    public static string INDIANBOY_PREFAB_PATH = "Stage/Prefabs/TreePeople/IndianBoy";
    public static string REDFOX_PREFAB_PATH = "Stage/Prefabs/TreePeople/RedFox";
    /// <summary>
    /// Tutorial arrow prefabs; the bottom arrow also has a separate NGUI variant.
    /// </summary>
    public static string TUTORIAL_BOTTOM_ARROW_PATH = "Stage/Prefabs/Tutorials/BottomArrow";
    public static string TUTORIAL_NGUI_BOTTOM_ARROW_PATH = "Stage/Prefabs/Tutorials/NGUIBottomArrow";
    public static string TUTORIAL_TOP_ARROW_PATH = "Stage/Prefabs/Tutorials/TopArrow";
    /// <summary>
    /// CFenceShield.Awake loads this once and spawns it each time a shield appears or is destroyed.
    /// </summary>
    public static string BABYTREE_SHIELD_EFFECT_PREFAB_PATH = "Stage/Prefabs/Effect/Hit/ShieldCreate";
    
    public static string TREEPEOPLE_POSITION_PREFAB_PATH = "Stage/Prefabs/Menus/TreePeoplePosition";
    public static string HERO_POSITION_PREFAB_PATH = "Stage/Prefabs/Menus/HeroPosition";
    public static string EMPTY_POSITION_PREFAB_PATH = "Stage/Prefabs/Menus/EmptyPosition";
    public static string MISSION_ANIMAL_SPOT_POSITION_PREFAB_PATH = "Stage/Prefabs/Missions/MissionAnimalSpotPosition";
    public static string SIREN_SPOT_POSITION_PREFAB_PATH = "Stage/Prefabs/Common/SirenSpotPosition";
    public static string SIREN_PREFAB_PATH = "Stage/Prefabs/Common/Siren";
    public static string SIREN_SKY_PREFAB_PATH = "Stage/Prefabs/Common/SirenSky";
    public static string SIREN_ARROW_PREFAB_PATH = "Stage/Prefabs/Common/SirenArrow";
    public static string SIREN_SKY_ARROW_PREFAB_PATH = "Stage/Prefabs/Common/SirenSkyArrow";
    public static string GATE_START_PREFAB_PATH = "Stage/Prefabs/Common/StartGate";
    public static string GATE_END_PREFAB_PATH = "Stage/Prefabs/Common/EndGate";
    public static string MONSTER_BUFF_SPOT_POSITION_PREFAB_PATH = "Stage/Prefabs/Common/MonsterBuffSpotPosition";
    public static string BONUS_LABEL_PREFAB_PATH = "Stage/Prefabs/Common/BonusLabel";
    
    public static string INFINITY_MISSION_START_PREFAB_PATH = "Stage/Prefabs/Missions/StartInfinityMission";
    public static string ATTACK_AREA_PREFAB_PATH = "Stage/Prefabs/Common/AttackArea";
    public static string ATTACK_COLLIDER_AREA_PREFAB_PATH = "Stage/Prefabs/Common/AttackColliderArea";
    
    /// <summary>
    /// Per-character menu items follow the pattern GetMenuItemPrefabPath builds: "Toya" gives
    /// Stage/Prefabs/Menus/ToyaMenuItem, the same string as TOYA_MENUITEM_PREFAB_PATH.
    /// </summary>
    public static string TREEPEOPLE_CREATE_MENU_PREFAB_PATH = "Stage/Prefabs/Menus/TreePeopleCreateMenu";
    public static string TREEPEOPLE_UPGRADE_MENU_PREFAB_PATH = "Stage/Prefabs/Menus/TreePeopleUpgradeMenu";
    public static string SELL_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/SellMenuItem";
    public static string SELLLOCK_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/SellLockMenuItem";
    public static string UPGRADE_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/UpgradeMenuItem";
    public static string INDIANBOY_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/IndianBoyMenuItem";
    public static string TOYA_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/ToyaMenuItem";
    public static string IVYGIRL_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/IvyGirlMenuItem";
    public static string REDFOX_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/RedFoxMenuItem";
    public static string LOCK_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/LockMenuItem";
    public static string SMALL_LOCK_MENUITEM_PREFAB_PATH = "Stage/Prefabs/Menus/SmallLockMenuItem";
    
    public static string INDIANBOY_DECORATION_PREFAB_PATH = "Stage/Prefabs/Menus/IndianBoyDecoration";
    public static string TOYA_DECORATION_PREFAB_PATH = "Stage/Prefabs/Menus/ToyaDecoration";
    public static string IVYGIRL_DECORATION_PREFAB_PATH = "Stage/Prefabs/Menus/IvyGirlDecoration";
    public static string REDFOX_DECORATION_PREFAB_PATH = "Stage/Prefabs/Menus/RedFoxDecoration";
    
    /// <summary>
    /// Shared data files sit under Stage/Datas/Common; per-stage data goes through the
    /// Get...InfoFilePath helpers instead.
    /// </summary>
    public static string TREEPEOPLE_INFO_DATAFILE_PATH = "Stage/Datas/Common/treepeople";
    public static string PATH_INFO_DATAFILE_PATH = "Stage/Prefabs/Common/path";
    
    public static string MONSTERS_INFO_DATAFILE_PATH = "Stage/Datas/Common/monsters";
    
    /// <summary>
    /// Ends with a slash, so a sprite name is appended directly.
    /// </summary>
    public static string TREEPEOPLE_DESC_SPRITE_PATH = "Stage/Tutorials/Description/";
    
    /**
     * 0 : CITY
     * 1 : JUNGLE
     * 2 : DESSERT
     */
    public enum STAGE_TYPE
    {
        /// <summary>
        /// The explicit values keep each member's integer fixed if members are reordered or the
        /// enum is cast from a number.
        /// </summary>
        CITY = 0, 
        JUNGLE = 1,
        DESERT = 2,
    }
    
    
    /// <summary>
    /// GetTutorialToolTipPrefabPath("HeroMove") builds this same string.
    /// </summary>
    public static string HEROMOVE_TOOLTIP_POPUP = "Stage/Prefabs/Tutorials/ToolTip/HeroMoveToolTipPopup";
    
    public static string TUTORIAL_SKILLCOVER_DESTROY_EFFECT_PATH = "Stage/Prefabs/Effect/Hit/SkillButtonCoverDestroy";
    
    
    
    
    /**
     * 버프 몬스터 아이템의 위치를 확보하기 위한 함수
     * 매개변수는 몬스터 버프 타입. MonsterBuffSpotPosition 버프를 미리 배치해놓는다.
     * 몬스터에게 일부에게만 적용되기때문에 달아놓지 않는 경우도 있다.
     */
    public static string GetMonsterBuffItemPrefabPath(string buff_name)
    {
        // The buff name is the prefab name itself: "Name" gives Stage/Prefabs/MonsterBuffs/Name.
        string resourcePath = "Stage/Prefabs/MonsterBuffs/"+buff_name;
        return resourcePath;
    }
    
    /**
     * monster skill collder에 관한 함수
     * 두더지는 땅에서의 충돌체와 파는 이미지에서의 충돌체가 다르다.
     */
    public static string GetMonsterSkillColliderPrefabPath(string monster_name)
    {
        // Appends _Collider to the monster name: "Name" gives
        // Stage/Prefabs/Monsters/Colliders/Name_Collider.
        string resourcePath = "Stage/Prefabs/Monsters/Colliders/"+monster_name+"_Collider";
        return resourcePath;
    }
    
    public static string GetTutorialToolTipPrefabPath(string tooltip_name)
    {
        // Appends ToolTipPopup with no separator, so "Skill" gives .../ToolTip/SkillToolTipPopup;
        // GetTutorialToolTipPrefab builds the identical string.
        string resourcePath = "Stage/Prefabs/Tutorials/ToolTip/"+tooltip_name+"ToolTipPopup";
        return resourcePath;
    }
    
    public static string GetTreePeopleDescriptionPopupSpriteFolderPath(string treepeople_name)
    {
        // Returns a folder path ending in a slash, so sprite names can be appended or the folder
        // loaded as a whole.
        string resourcePath = "Stage/Sprites/Tutorials/Description/TreePeople/" + treepeople_name + "/";
        return resourcePath;
    }

    public static string GetTreePeopleDescriptionPopupPrefabPath(string treepeople_name)
    {
        // Each tree person has its own folder holding a prefab named DescriptionPopup;
        // CDescriptionPopupRepository loads this path when its map has no entry.
        string resourcePath = "Stage/Prefabs/Tutorials/Description/" + treepeople_name + "/DescriptionPopup" ;
        return resourcePath;
    }
    
    public static string GetMenuItemPrefabPath(string menuitem_name)
    {
        string resourcePath = "Stage/Prefabs/Menus/"+menuitem_name+"MenuItem";
        return resourcePath;
    }
    
    public static string GetStagePositionsInfoFilePath(string stage_name, string stage_level)
    {
        // Stage data files are grouped by stage folder and suffixed with the level: ("S1", "easy")
        // gives Stage/Datas/S1/positions_easy. Wave and story files follow the same pattern; the
        // paths file takes no level.
        string resourcePath = "Stage/Datas/"+stage_name+"/positions_"+stage_level;
        return resourcePath;
    }

    public static string GetStagePathInfoFilePath(string stage_name)
    {
        string resourcePath = "Stage/Datas/"+stage_name+"/paths";
        return resourcePath;
    }
    
    public static string GetStageWaveInfoFilePath(string stage_name, string stage_level)
    {
        string resourcePath = "Stage/Datas/"+stage_name+"/waves_"+stage_level;
        return resourcePath;
    }

    public static string GetStageStoryInfoFilePath(string stage_name, string stage_level)
    {
        string resourcePath = "Stage/Datas/" + stage_name + "/stage_story_" + stage_level;
        return resourcePath;
    }
    
    public static string GetBackgroundSoundFilePath(string stage_name)
    {
        // Music chosen per stage folder; GetBackgroundMusicPath below picks music by stage type
        // instead.
        string resourcePath = "Stage/Sounds/Backgrounds/"+stage_name+"/background_music";
        return resourcePath;
    }
    
    public static string GetStageTreePeopleCostFilePath(string cost_value)
    {
        // cost_value is a string, so it is appended as is: "100" gives
        // Stage/Sprites/Menus/cost_100.
        string resourcePath = "Stage/Sprites/Menus/cost_"+cost_value;
        return resourcePath;
    }
    
    public static string GetStageMonsterPrefabFilePath(string monster_name)
    {
        string resourcePath = "Stage/Prefabs/Monsters/"+monster_name;
        return resourcePath;
    }
    
    public static string GetStageHeroPrefabFilePath(string hero_name)
    {
        string resourcePath = "Stage/Prefabs/Heros/"+hero_name;
        return resourcePath;
    }
    
    public static string GetHeroSkillMenuPrefabFilePath(string hero_name)
    {
        // A hero's skill button shares the hero's folder under Stage/Prefabs/Heros, as do Ghost
        // and Skill2EffectZone.
        string resourcePath = "Stage/Prefabs/Heros/"+hero_name+"/SkillButton";
        return resourcePath;
    }

    public static string GetHeroDropAttackItemPrefabPath(string hero_name)
    {
        // The level is fixed at 1 in this path, whatever the hero.
        string resourcePath = "Stage/Prefabs/Bullets/"+hero_name+"/Skill3DropItemLevel1";
        return resourcePath;
    }
    
    public static string GetBadSelectPrefabPath()
    {
        string resourcePath = "Stage/Prefabs/Common/BadSelect";
        return resourcePath;
    }
    
    public static string GetHeroTotemPrefabPath(string hero_name, string skill_name)
    {
        // Totems are nested first by hero, then by skill: ("H", "S") gives
        // Stage/Prefabs/Totems/H/S/Totem.
        string resourcePath = "Stage/Prefabs/Totems/"+hero_name+"/"+skill_name+"/Totem";
        return resourcePath;
    }
    
    public static string GetBabyTreePrefabPath(string sponsor_name)
    {
        // The sponsor name is appended with no separator: "X" gives
        // Stage/Prefabs/BabyTree/Common/BabyTreeX.
        string resourcePath = "Stage/Prefabs/BabyTree/Common/BabyTree"+sponsor_name;
        return resourcePath;
    }
    
    public static string GetFencePrefabPath(string stage_name)
    {
        // The fence prefab is picked per stage folder, while CFence loads its damage sprites from
        // Stage/Sprites/Fences/ plus the stage name.
        string resourcePath = "Stage/Prefabs/BabyTree/"+stage_name+"/Fence";
        return resourcePath;
    }
    //힐을 받을 때 뜨는 이펙트
    public static string GetMonsterHealMarkPrefabPath()
    {
        string resourcePath = "Stage/Prefabs/Effect/Buff/MonsterHealMark";
        return resourcePath;
    }
    
    public static string GetMissionAnimalPrefab(string animal_type)
    {
        string resourcePath = "Stage/Prefabs/Missions/"+animal_type;
        return resourcePath;
    }
    
    public static string GetHeroMoveEffectPrefabPath(string hero_name)
    {
        string resourcePath = "Stage/Prefabs/Effect/Move/"+hero_name+"/Move";
        return resourcePath;
    }
    
    public static string GetDebuffEffectReverseMarkPrefabPath()
    {
        string resourcePath = "Stage/Prefabs/Effect/DeBuff/ReverseMark";
        return resourcePath;
    }
    /**
     * 기본 투사체 정보가 들어가있는 backgroundPrefab path
     */
    public static string GetShotBulletPrefabPath(string ally_name, string level)
    {
        // level is appended after "Level": ("A", "2") gives Stage/Prefabs/Bullets/A/Level2; skill
        // 1 bullets use Skill1BulletLevel in the same folder.
        string resourcePath = "Stage/Prefabs/Bullets/"+ally_name+"/Level"+level;
        return resourcePath;
    }
    
    public static string GetSkill1ShotBulletPrefabPath(string ally_name, string level)
    {
        string resourcePath = "Stage/Prefabs/Bullets/"+ally_name+"/Skill1BulletLevel"+level;
        return resourcePath;
    }
    
    public static string GetSkill2EffectZonePrefabPath(string ally_name)
    {
        string resourcePath = "Stage/Prefabs/Heros/"+ally_name+"/Skill2EffectZone";
        return resourcePath;
    }
    
    /**
     * 배경화면 스프라이트의 경로를 포함하고 있는 backgroundPrefab path
     */
    public static string GetBackgroundPrefabPath(string stage_id)
    {
        // stage_id is appended with no separator, so "3" gives
        // Stage/Prefabs/Backgrounds/Background3; the effect layer below uses the same id.
        string resourcePath = "Stage/Prefabs/Backgrounds/Background"+stage_id;
        return resourcePath;
    }
    
    public static string GetBackgroundEffectPrefabPath(string stage_id)
    {
        string resourcePath = "Stage/Prefabs/Backgrounds/Effects/BackgroundEffect"+stage_id;
        return resourcePath;
    }
    
    public static string GetGroundLightPrefabPath(string ally_name)
    {
        // The ally name prefixes GroundLight: "A" gives
        // Stage/Prefabs/Effect/GroundLight/AGroundLight.
        string resourcePath = "Stage/Prefabs/Effect/GroundLight/"+ally_name+"GroundLight";
        return resourcePath;
    }
    
    /* 타격 이펙트 불러오는거.
     * Animator Animation Clip 이다.
     * 이펙트를 animator component를 가지고 있는 옵젝에 넣어놓고, 
     * 이펙트가 끝나는 frame에 animation clip event를 통해서 AnimationEndEvent을 정의한다.
     * Show EffectAnimation.cs에서 AnimationEndEvent()에서는 자신을 포함해서 부모녀석을 포함하는 parent객체가 SendMessage("DoDestroy")를 호출
     */
    public static string GetShotHitEffectPrefab(string hit_effect_name)
    {
        // Hit effects are looked up purely by name under Effect/Hit; GetHeroTransEffectPrefab uses
        // the same folder with Trans appended to the hero name.
        string resourcePath = "Stage/Prefabs/Effect/Hit/"+hit_effect_name;
        return resourcePath;
    }
    
    public static string GetHeroTransEffectPrefab(string hero_name)
    {
        string resourcePath = "Stage/Prefabs/Effect/Hit/"+hero_name+"Trans";
        return resourcePath;
    }
    
    /**
     * 튜토리얼시 tooltip prefab path
     */
    public static string GetTutorialToolTipPrefab(string skill_name)
    {
        string result = "Stage/Prefabs/Tutorials/ToolTip/"+skill_name+"ToolTipPopup";
        return result;
    }

    
    public static string GetHeroGhostPrefab(string hero_name)
    {
        string result = "Stage/Prefabs/Heros/"+hero_name+"/Ghost";
        return result;
    }
    
    //background type별로 배경음을 나눔.
    public static string GetBackgroundMusicPath(CCommonDefine.STAGE_TYPE stage_type)
    {
        // Jungle and city share the common battle music; only desert has its own track.
        switch(stage_type)
        {
            case CCommonDefine.STAGE_TYPE.JUNGLE:
            case CCommonDefine.STAGE_TYPE.CITY:
                return "Stage/Sounds/Backgrounds/Commons/CommonBattleMusic";
        
            case CCommonDefine.STAGE_TYPE.DESERT:
                return "Stage/Sounds/Backgrounds/Desert/DesertBattleMusic";
        }
        
        // Reached only for values outside the three members, such as a cast from 5, which get the
        // common track.
        return "Stage/Sounds/Backgrounds/Commons/CommonBattleMusic";
    }
}
