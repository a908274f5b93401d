using UnityEngine;

/// <summary>
/// Tracks stage life loss caused by monsters, shows it through five damage sprites, and ends the
/// game at zero.
/// </summary>
public class CFence : MonoBehaviour
{
	protected CStageInfo stageInfo;
	protected Object[] fenceSprites;
    protected SpriteRenderer spriteRenderer;
    
	public float percent; //남은 체력을 sprite에 적용
	protected int originalLifeCount; //시작시 체력
	protected float onePercent; //각칸의 체력비율
	protected CBabyTree babyTree;
	protected CGameLevel gameLevel;
	protected CMonsterHitEffectRepository hitEffectRepository;
	
	// Use this for initialization
	void Start ()
	{
		stageInfo = GameObject.Find("GameStageInfo").GetComponent<CStageInfo>();
		GameObject gameModules = GameObject.Find("GameModules");
		gameLevel = gameModules.GetComponent<CGameLevel>();
		hitEffectRepository = gameModules.GetComponent<CMonsterHitEffectRepository>();
		
		//초기 체력의 값을 저장
		originalLifeCount = stageInfo.lifeCount;
		// For example, 20 starting lives make each life worth 5 percent.
		onePercent = 100.0f / originalLifeCount;
		spriteRenderer = GetComponent<SpriteRenderer>();
		
		//stage name에 따른 펜스 이미지 로드하기
		fenceSprites =  Resources.LoadAll<Sprite>("Stage/Sprites/Fences/"+stageInfo.stageName);
		
		babyTree = GameObject.FindGameObjectWithTag("BabyTree").GetComponent<CBabyTree>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	    OrderZIndex();
	}
	
    public void OrderZIndex()
    {
        // Lower objects draw in front: y 2.5 gives order -2500, and y -1.2 gives 1200. Fractions
        // below 0.001 are lost to the int cast.
        float z = transform.position.y * 1000;
        
        if(z < 0)
        {
            z = Mathf.Abs(z);
        }
        else
        {
            z = -z;
        }
        
        spriteRenderer.sortingOrder = (int)z;
    }
    
	//minus_lifecount parameter = 충돌한 몬스터의 공격력!! 입히는 데미지가 아니라 이녀석 때문에 lifecount가 떨어진다는 것
	//히트이펙트 타격시 지정한 위치에 hit animation을 실행한다.
    public void FenceHit(int minus_lifecount)
    {
		//Shield Check
		if(babyTree.isExistShield)
		{
			// 쉴드가 있으면 깎이지않음
			return;
		}
		
		// A damage of 2 loads "FenceHitHeart2", so there must be one effect per possible damage
		// value.
		string hit_string = "FenceHitHeart"+minus_lifecount.ToString();
        Object effectPrefab = hitEffectRepository.GetMonsterHitEffectPrefab(hit_string);
		Vector3 effectPos = new Vector3(transform.position.x,transform.position.y+1.0f, transform.position.z);
        Instantiate(effectPrefab, effectPos, Quaternion.identity);
        CGameSetting.DoVibration();
		
		int lifeCount = stageInfo.lifeCount;
		lifeCount -= minus_lifecount;
		
		// Life never goes below zero.
		if(lifeCount < 0)
		{
			lifeCount = 0;
		}
		
		stageInfo.lifeCount = lifeCount;
		
		babyTree.SendMessage("Hit", minus_lifecount); //animation 호출
		
		if(stageInfo.lifeCount <= 0)
		{
		    // Several monsters can hit after life reaches zero, so GameEnd is sent only once.
		    if(gameLevel.isGameEnd)
		    {
		        return;
		    }
		    
			gameLevel.SendMessage("GameEnd",false);
			return;
		}
		
		//percent
		percent = stageInfo.lifeCount * onePercent;
		
		// Needs at least five sprites, used as index 0 at 80 percent or more down to index 4 below
		// 20 percent. For example, 13 of 20 lives is 65 percent, which picks index 1.
		if(percent >= 80.0f)
		{
		    spriteRenderer.sprite = (Sprite)fenceSprites[0];
		}
		else if(percent >= 60.0f)
		{
		    spriteRenderer.sprite = (Sprite)fenceSprites[1];
		}
		else if(percent >= 40.0f)
		{
		    spriteRenderer.sprite = (Sprite)fenceSprites[2];
		}
		else if(percent >= 20.0f)
		{
		    spriteRenderer.sprite = (Sprite)fenceSprites[3];
		}
		else
		{
		    spriteRenderer.sprite = (Sprite)fenceSprites[4];
		}
	}
}
