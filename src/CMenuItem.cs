using UnityEngine;

public class CMenuItem : MonoBehaviour
{
	public bool isConfirm;						// 확인된 메뉴 아이템
	public string itemName;						// 메뉴 아이템 이름
	public float attackAreaSize;				// 공격지역 크기
	
	// 스프라이트들
	public Sprite defaultSprite;				// 기본 스프라이트
	public Sprite defaultLockSprite;			// 기본 잠금 스프라이트
	public Sprite confirmSprite;				// 확인 스프라이트
	public Sprite confirmLockSprite;			// 확인 잠금 스프라이트
	
	protected SpriteRenderer spriteRenderer;	// 스프라이트 랜더러
	
	protected CTreePeopleInfoLoader treePeopleInfoLoader;		// 나무인 팩토리 정보
	protected CStageInfo stageInfo;                             // 스테이지 정보
	// 오디오 클립
	public AudioClip buyAudioClip;				// 구입	오디오 클립
	public AudioClip confirmAudioClip;			// 확인 오디오 클립
	
	protected GameObject descriptionPopup;			// 설명 팝업
	protected CDescriptionPopupRepository descPopupRepository;	// 설명 팝업 리포지터리
	
	protected string ownerPositionId;							// 소유주 포지션 아이디

	protected virtual void Awake()
	{
	}
	
	// Use this for initialization
	protected virtual void Start()
	{
		treePeopleInfoLoader = GameObject.Find("GameDatas").GetComponent<CTreePeopleInfoLoader>();
		spriteRenderer = transform.FindChild("Sprite").GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = defaultSprite;
		
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		
		descPopupRepository = GameObject.Find("GameDatas").GetComponent<CDescriptionPopupRepository>();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
		
	// 확인 상태로 설정한다.
	public virtual bool SetConfirm()
	{
		bool isSoundOn = false;
		
		// First every item under the root is reset, so only this one stays confirmed.
		transform.root.SendMessage("ResetConfirm");
		
		if(!isConfirm)
		{
			transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite = confirmSprite;
			// True only on the change from unconfirmed to confirmed; a second tap returns false
			// and plays no sound.
			isSoundOn = isConfirm = true;
			
		}
		
		return isSoundOn;
	}
	
	// 확인 상태 취소
	public virtual void CancelConfirm()
	{
		transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite = defaultSprite;
		
		if(descriptionPopup != null)
		{
			Destroy(descriptionPopup);
		}
		
		isConfirm = false;
	}
	
	// 포지션 아이디 설정
	public void SetPositionId(string position_id)
	{
		ownerPositionId = position_id;
	}
}
