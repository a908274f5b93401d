/*
 * The tree the monsters attack shows a health bar, plays hit sounds, keeps its sprite sorted by
 * height, and on tap toggles a button that leads to a timed shield. Awake registers the object
 * with CCancelNotificationCenter under "BabyTree", so OnCancel can later remove the button and
 * advance the tutorial. Start reads CStageInfo for the sponsor name and life count, so the stage
 * info must be filled before then. CreateFenceShield spawns a shield and charges 5 jewelry outside
 * stage0 unless a sponsor shield is unused. After shieldTime it asks the shield to play its
 * destroy animation.
 */
using System.Collections;
using UnityEngine;

//주인공 나무와 보호막 나무통합
public class CBabyTree : MonoBehaviour,ICancelable
{
    public SpriteRenderer sprite;
    protected Animator animator;

    protected Object healthBarPrefab;
    protected GameObject healthBar;

    public Object fenceShieldPrefabButton;
    public Object shieldPrefab;
    protected GameObject fenceShieldButton;
    protected GameObject shield;//보호막 오브젝트
   
    public float shieldTime = 5.0f;//보호막 쉴드 유지시간
    public bool isExistShield;//보호막 존재 여부

    protected GameObject stageInfoObject;
    protected CStageInfo stageInfo;

    public AudioClip[] startBattleAudioClips;
    public AudioClip[] hitAudioClips;
    public AudioClip fenceHitAudioClip;

    protected GameObject gameModules;
    protected CCancelNotificationCenter notificationCenter;

    /// <summary>
    /// Start sets this when a sponsor name exists; the next shield is then free and clears the
    /// flag.
    /// </summary>
    public bool useSponsorShield;
    protected CTutorialManager tutorialManager;
    private void Awake()
    {

        stageInfoObject = GameObject.Find("GameStageInfo");
        stageInfo = stageInfoObject.GetComponent<CStageInfo>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        animator = GetComponentInChildren<Animator>();

        gameModules = GameObject.Find("GameModules");
        notificationCenter = gameModules.GetComponent<CCancelNotificationCenter>();

        //노티피케이션센터에 현재 오브젝트를 튜토리얼에게 알려줄꺼라고 알려줌
        string babyTreeCancelNotiKey = "BabyTree";
        notificationCenter.RegisteCancelNotification(babyTreeCancelNotiKey, gameObject);
    }

    // Use this for initialization
    void Start()
    {
        //수호자 나무몬스터 후원자/프리미엄 확인
        if (stageInfo.sponsorName != "None")
        {
            useSponsorShield = true;
        }
        
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 2.0f);

        // Trees on the right half (x > 0) turn their Animator child 180 degrees about y to face
        // left.
        if (transform.position.x > 0)
        {
            transform.FindChild("Animator").transform.rotation = Quaternion.Euler(new Vector3(0, -180, 0));
        }
        else
        {
            transform.FindChild("Animator").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

        }

        healthBar = transform.FindChild("HealthBar").gameObject;
        healthBar.SendMessage("InitHealthBar", stageInfo.lifeCount);

        tutorialManager = GameObject.Find("GameStageInfo").GetComponent<CTutorialManager>();

    }

    //튜토리얼에게 호출될 함수
    public void OnCancel()
    {
        if (fenceShieldButton != null)
        {
            Destroy(fenceShieldButton.gameObject);
        }

        tutorialManager.StartTutorialBabyShield1();
    }

    //토의된건 주인공 나무가 말하는 것이 아니라 웨이브 나무가 말하는것을 수정
    public void StartGameBabyTalk()
    {
        // Random.Range with ints excludes the upper bound, so indices 0 to 2 are used and the
        // array needs at least three clips.
        int randomIndex = Random.Range(0, 3);
        CGameSound.PalyEffectSound(startBattleAudioClips[randomIndex], transform.position, 1.0f);
    }

    void Update()
    {
        OrderZIndex();
    }

    void OnMouseUpAsButton()
    {
        // Each tap toggles the button. It is placed on the side facing x = 0: one unit left for
        // trees at x > 0 and one unit right otherwise.
        if (fenceShieldButton == null)
        {
            fenceShieldButton = (GameObject)Instantiate(fenceShieldPrefabButton, transform.position, Quaternion.identity);
            fenceShieldButton.transform.parent = transform;

            if (transform.position.x > 0)
            {
                fenceShieldButton.transform.localPosition = new Vector3(-1, 0.7f, transform.position.z + -2.0f);
            }
            else
            {
                fenceShieldButton.transform.localPosition = new Vector3(1, 0.7f, transform.position.z + -2.0f);
            }
            tutorialManager.StartTutorialBabyShield2();
        }
        else
        {
            tutorialManager.StartTutorialBabyShield1();
            Destroy(fenceShieldButton.gameObject);
        }
    }

    public void Hit(float minus_lifecount)
    {
        CGameSound.PalyEffectSound(fenceHitAudioClip, transform.position, 1.0f);
        // This uses indices 0 to 3, so at least four hit clips are needed.
        int randomIndex = Random.Range(0, 4);
        CGameSound.PalyEffectSound(hitAudioClips[randomIndex], transform.position, 1.0f);

        healthBar.SendMessage("MinusHealthBar", minus_lifecount);
        // The Hit trigger is skipped while the animator is already in Hit, so the animation is not
        // restarted.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Hit") == false)
        {
            animator.SetTrigger("Hit");
        }
    }

    //나무의 sorting Layer Z값 조정
    public void OrderZIndex()
    {
        // This uses the same mapping as the other sortable objects: y = 2 gives order -2000.
        float pos = transform.position.y * 1000;
        
        if (pos <= 0)
        {
            pos = Mathf.Abs(pos);
        }
        else
        {
            pos = -pos;
        }

        sprite.sortingOrder = (int)pos;
    }

    //보호막 생성!
    public void CreateFenceShield()
    {
        StartCoroutine("StartShieldDefence");
    }

    IEnumerator StartShieldDefence()
    {
        //보호막 존재 여부
        isExistShield = true;

        CreateShield();
        
        // In stage0, or with a sponsor shield, the charge is skipped and the sponsor flag is
        // cleared.
        if ((stageInfo.stageName != "stage0") && (useSponsorShield == false))
        {
            //재화 소모!(스테이지별 보호막 5개)
            if (stageInfo.userInfo != null)
            {
                // This builds the usage key; for example, stageName "stage3", stageLevel 2 and
                // gameLevel 1 give "stage3-2-1".
                string use_jewelry_info = stageInfo.stageName + "-" + stageInfo.stageLevel.ToString() + "-" + stageInfo.gameLevel.ToString();
                stageInfo.userInfo.useJewelryCount(5, use_jewelry_info);
            }
        }
        else
        {
            useSponsorShield = false;
        }

        yield return new WaitForSeconds(shieldTime);

        //보호막 파괴
        if (shield)
        {
            shield.SendMessage("DestroyAnimation");
        }
        
    }

    //보호막 생성
    public void CreateShield()
    {
        // Each call makes a new shield and overwrites the reference without destroying an earlier
        // one.
        shield = (GameObject)Instantiate(shieldPrefab, transform.position, Quaternion.identity);
        shield.transform.parent = transform;
    }

    //보호막 파괴
    public void DestroyShield()
    {
        // This only clears the flag; the shield object is not touched.
        isExistShield = false;
    }


   
}
