/*
 * Ally unit placed on a numbered position. Start loads its stats from treePeopleInfoMap by
 * unitName, charges the build cost against the stage's leave count and marks the position as level
 * 1. Touching it opens an upgrade/sell menu, and TreePeopleUpgrade applies the next row of
 * upgradeInfo, charges upgradeLeave and swaps the bullet prefab, up to level 3. Monster skills can
 * slow its animator or attach a lock effect that blocks touches. DoDestroy refunds part of the
 * spent leave count and resets the position.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

// ------------------------------------------------
// <summary>
// 상점에서 만든 아군 유뮤 캐릭터
//</summary>
// ------------------------------------------------
public class CTreePeople : CAlly, ICancelable
{
    /// <summary>
    /// TreePeopleTouch overwrites entries in this array in place, so a lock written there stays for
    /// this unit's later menus.
    /// </summary>
    protected string[] createMenuNames = { "Upgrade", "Sell" };      // 나무 사람이 업그레이드시 만들 메뉴

    protected UnityEngine.Object menuPrefab;
    protected GameObject menu;
    protected CTreePeopleInfoLoader treePeopleInfoLoader;
    protected CStageInfo stageInfo;
    protected CTreePeopleInfo treePeopleInfo;
    public AudioClip selectAudioClip;              // 나무 선택 효과음
    protected UnityEngine.Object groundLightPrefab;                  // 하루나무 잠금상태 image
    protected CPositionFactory positionFactory;
    protected GameObject groundLight;                            // 하루나무 위치 band
    protected CMissionInfo missionInfo;
    protected GameObject lockEffectObject;
    public AudioClip upgrade1AudioClip;
    public AudioClip upgrade2AudioClip;
    protected CTutorialManager tutorialManager;
    protected CAutoGamePolice autoGamePoice;

 
    protected override void Awake()
    {
        base.Awake();

        menuPrefab = Resources.Load(CCommonDefine.TREEPEOPLE_UPGRADE_MENU_PREFAB_PATH);
        groundLightPrefab = Resources.Load(CCommonDefine.GetGroundLightPrefabPath(unitName));
    }

    protected override void Start()
    {
        base.Start();

		CGameSound.PalyEffectSound(createAudioClip, transform.position, 1.0f);

        CreateAttackColliderArea();

        stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
        tutorialManager = stageInfo.GetComponent<CTutorialManager>();
        positionFactory = GameObject.Find("GameModules").GetComponent<CPositionFactory>();
        // Start always begins at level 1; each upgrade table lookup below indexes with level - 1.
        level = 1;

        GameObject position_obj = positionFactory.GetTreePeoplePosition(positionId);
        if (position_obj != null)
        {
            position_obj.SendMessage("ChangeTreePeoplePosition", level);
        }

        treePeopleInfoLoader = GameObject.Find("GameDatas").GetComponent<CTreePeopleInfoLoader>();
        treePeopleInfo = treePeopleInfoLoader.treePeopleInfoMap[unitName];
        attackInfo = new CAttackInfo(treePeopleInfo.attackInfo);
        attackColliderArea.SendMessage("SetAttackColliderArea", treePeopleInfo.attackInfo.colliderArea);

        // defaultAttackInfo is a separate object kept at base values, so upgrades scale from the
        // base stats and not from ones already upgraded.
        CTreePeopleInfo tree_people_info = treePeopleInfoLoader.treePeopleInfoMap[unitName];
        defaultAttackInfo = new CAttackInfo(tree_people_info.attackInfo);

        // 남은 병사 수 줄임
        int create_leave;
        // A createLeave that is not a whole number charges nothing.
        bool is_convert = int.TryParse(tree_people_info.createLeave, out create_leave);

        if (! is_convert)
        {
            create_leave = 0;
        }

        stageInfo.decrementLeaveCount(create_leave);

        missionInfo = gameDatas.GetComponent<CMissionInfo>();
        missionInfo.IncrementTreePeopleBuildCount(unitName);
    }

    public void OnMouseUpAsButton()
    {
        TreePeopleTouch();
    }

    public void TreePeopleTouch()
    {
        // While a lock effect is attached, touches are ignored before any other menu is closed.
        if (lockEffectObject != null)
        {
            return;
        }

        gameModules.SendMessage("NotificationCancelAll");

        // Other menus are cancelled first; if this unit's menu is already open, nothing more
        // happens.
        if (menu != null)
        {
            return;
        }

        Vector3 createMenuPos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z - 1.0f);
        menu = (GameObject)Instantiate(menuPrefab, createMenuPos, Quaternion.identity);
        CTreePeopleUpgradeMenu treepeople_upgrade_menu = menu.GetComponent<CTreePeopleUpgradeMenu>();

        if (menu == null)
        {
            return;
        }

        string upgrade_leave_cost;

        // At level 3 no upgrade remains, so the cost shows "0" and the upgrade entry becomes
        // SmallLock. Otherwise level 1 shows upgradeLeave[0] and level 2 shows upgradeLeave[1].
        if (level > 2)
        {
            upgrade_leave_cost = "0";
            createMenuNames[0] = "SmallLock";
        }
        else
        {
            CTreePeopleInfo tree_people_info = treePeopleInfoLoader.treePeopleInfoMap[unitName];
            upgrade_leave_cost = tree_people_info.upgradeLeave[level - 1];
        }

        // Selling is locked on stage0.
        if (stageInfo.stageName == "stage0")
        {
            createMenuNames[1] = "SellLock";
        }

        treepeople_upgrade_menu.InitTreePeopleUpgradeMenu(positionId, createMenuNames, upgrade_leave_cost);
        StartCoroutine("ShowAttackArea", attackInfo.colliderArea);

        // Tutorial
        tutorialManager.EndTutorialHototoUpgrade1();
    }

    public void ShowUpgradeAttackArea()
    {
        SetAttackAreaSize();
    }

    /// <summary>
    /// GetColliderUpgradeScale reads the current area, so attackInfo.colliderArea is written only
    /// after the new size is computed.
    /// </summary>
    public void UpgradeArea()
    {
        CreateAttackColliderArea();
        float size = GetColliderUpgradeScale();
        attackColliderArea.SendMessage("SetAttackColliderArea", size);
        attackInfo.colliderArea = size;
    }

    public void UpgradeDamage()
    {
        attackInfo.damageValue = GetDamageUpgradeValue();
    }

    public void UpgradeMoveAttackSpeed()
    {
        attackInfo.moveDelaySpeed = GetMoveAttackSpeedUpgradeValue();
    }

    public void UpgradeMoveDelayTime()
    {
        attackInfo.moveDelayTime = GetMoveAttackDelayTimeUpgradeValue();
    }
    
    public void TreePeopleUpgrade()
    {
        // The four stat upgrades and the cost all read index level - 1 before level is raised.
        // Moving level++ above them would apply the next row and charge the wrong cost.
        UpgradeArea();
        UpgradeDamage();
        UpgradeMoveAttackSpeed();
        UpgradeMoveDelayTime();

        int upgrade_leave;
        int.TryParse(treePeopleInfo.upgradeLeave[level - 1], out upgrade_leave);
        stageInfo.decrementLeaveCount(upgrade_leave);
       
        level++;

        if (level == 2)
		{
			CGameSound.PalyEffectSound(upgrade1AudioClip, transform.position, 1.0f);
		}else if (level == 3)
		{
			CGameSound.PalyEffectSound(upgrade2AudioClip, transform.position, 1.0f);
		}

        Destroy(attackArea);

        // 총알 바꾸기
        string shot_bullet_prefab_path = CCommonDefine.GetShotBulletPrefabPath(unitName, level.ToString());
        bulletPrefab = Resources.Load(shot_bullet_prefab_path);

        GameObject position_obj = positionFactory.GetTreePeoplePosition(positionId);
        if (position_obj != null)
        {
            position_obj.SendMessage("ChangeTreePeoplePosition", level);
        }
    }
        
    /// <summary>
    /// Adds a fraction of the base area to the current one. With a base of 2 and factors 0.5 then
    /// 0.25, level 2 gets 2 + 1 = 3 and level 3 gets 3 + 0.5 = 3.5.
    /// </summary>
    public float GetColliderUpgradeScale()
    {
        float upgrade_up_value = treePeopleInfo.upgradeInfo[level - 1].colliderArea;
        float upgrade_value = defaultAttackInfo.colliderArea * upgrade_up_value;

        return attackInfo.colliderArea + upgrade_value;
    }

    /// <summary>
    /// Damage and, below, delay time are replaced by the table value, not added to.
    /// </summary>
    public float GetDamageUpgradeValue()
    {
        return treePeopleInfo.upgradeInfo[level - 1].damageValue;
    }

    /// <summary>
    /// Uses the same additive rule as the collider area, applied to the base moveDelaySpeed.
    /// </summary>
    public float GetMoveAttackSpeedUpgradeValue()
    {
        float upgrade_up_value = treePeopleInfo.upgradeInfo[level - 1].moveDelaySpeed;
        float upgrade_value = defaultAttackInfo.moveDelaySpeed * upgrade_up_value;

        return attackInfo.moveDelaySpeed + upgrade_value;
    }
    
    public float GetMoveAttackDelayTimeUpgradeValue()
    {
        return treePeopleInfo.upgradeInfo[level - 1].moveDelayTime;
    }

    /// <summary>
    /// Only the attackArea object is scaled, to the size the next upgrade would give; attackInfo
    /// keeps its current area. Nothing happens when attackArea is null.
    /// </summary>
    public void SetAttackAreaSize()
    {
        float size = GetColliderUpgradeScale();

        if (attackArea != null)
        {
            attackArea.transform.localScale = new Vector3(size, size, attackArea.transform.localScale.z);
        }
    }

    public override void OnCancel()
    {
        base.OnCancel();

        // The open menu is asked to remove itself, then the upgrade tutorial step is restarted.
        if (menu != null)
        {
            menu.SendMessage("DoDestroy");
        }

        // Tutorial
        tutorialManager.ReStartTutorialHototoUpgrade1();
    }

    /// <summary>
    /// Fills the caller's object with this unit's position id.
    /// </summary>
    public void GetAttackTreePeopleInfo(CAttackTreePeopleInfo out_treepeople_info)
    {
        out_treepeople_info.attackTreePeopleId = positionId;
    }

    // 몬스터 스킬 방어
    public void MonsterTimeSlowSkillAttack(float slow_time)
    {
        StartCoroutine("SlowTimer", slow_time);
    }

    /// <summary>
    /// Halves the animator speed for slow_time seconds, then sets it back to 1.
    /// </summary>
    IEnumerator SlowTimer(float slow_time)
    {
        this.animator.speed = 0.5f;
        yield return new WaitForSeconds(slow_time);
        this.animator.speed = 1.0f;
    }

    public void MonsterSlowSkillAttack(string monster_name, float slow_speed)
    {
        // Only one lock effect at a time: a new one is ignored while lockEffectObject is set.
        if (lockEffectObject != null)
        {
            return;
        }

        // The effect prefab is looked up per monster name; if none exists, the skill has no effect
        // on this unit.
        UnityEngine.Object prefab_obj = Resources.Load("Stage/Prefabs/Effect/MonsterSkill/" + monster_name + "/TargetAllyEffect");
        if (prefab_obj == null)
        {
            return;
        }

        lockEffectObject = (GameObject)(Instantiate(prefab_obj, transform.position, Quaternion.identity));
        lockEffectObject.SendMessage("InitTargetAllyEffect", this);
        // The effect is parented to this unit's parent, not to the unit itself.
        lockEffectObject.transform.parent = transform.parent;
    }

    public override void DoDestroy()
    {
        int reset_level = 0;
        GameObject position_obj = positionFactory.GetTreePeoplePosition(positionId);
        if (position_obj != null)
        {
            position_obj.SendMessage("ChangeTreePeoplePosition", reset_level);
        }

        int build_leave = 0;
        int up_leave = 0;

        // The total spent is createLeave, plus upgradeLeave[0] from level 2, plus upgradeLeave[1]
        // at level 3.
        int.TryParse(treePeopleInfo.createLeave, out build_leave);
        if (level >= 2)
        {
            int.TryParse(treePeopleInfo.upgradeLeave[0], out up_leave);
            build_leave += up_leave;
        }
        if (level == 3)
        {
            int.TryParse(treePeopleInfo.upgradeLeave[1], out up_leave);
            build_leave += up_leave;
        }

        int leave_count = 0;
        // The refund is 50%, 60% or 70% of that total at level 3, 2 or 1, using integer division.
        // For example, 100 + 50 + 80 = 230 at level 3 returns 115, and a level 1 unit that cost 75
        // returns 52.
        if (level == 3)
        {
            leave_count = build_leave * 5 / 10;
        }
        else if (level == 2)
        {
            leave_count = build_leave * 6 / 10;
        }
        else
        {
            leave_count = build_leave * 7 / 10;
        }

        stageInfo.incrementLeaveCount(leave_count);

        base.DoDestroy();
    }
}
