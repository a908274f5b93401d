/*
 * When it appears, this shield marks the tutorial complete, plays its sound and spawns a create
 * effect. On DoDestroy it spawns the effect again, sends DestroyShield to its parent and removes
 * itself.
 */
using UnityEngine;

public class CFenceShield : MonoBehaviour
{
	public AudioClip createShieldAudioClip;
	
    protected Animator animator;
    protected Object createEffectPrefab;
    protected GameObject createShieldEffect;
    
    protected CTutorialManager tutorialManager;
    
	protected void Awake ()
	{
	    animator = GetComponentInChildren<Animator>();
		// Loaded once here; if the load returns null, ShowShieldEffect does nothing.
		createEffectPrefab = Resources.Load(CCommonDefine.BABYTREE_SHIELD_EFFECT_PREFAB_PATH);
	}
	
	// Use this for initialization
	void Start ()
	{
	    tutorialManager = GameObject.Find("GameStageInfo").GetComponent<CTutorialManager>();
	    tutorialManager.TutorialComplated();
	    
		CGameSound.PalyEffectSound(createShieldAudioClip, transform.position, 1.0f);
		ShowShieldEffect();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void DestroyAnimation()
	{
		// The animator is optional; without one, the destroy trigger is skipped.
		if(animator)
			animator.SetTrigger("Destroy");
	}
	
	public void ShowShieldEffect()
	{
        if( createEffectPrefab == null )
        {
            return ;
        }
        createShieldEffect = (GameObject)Instantiate(createEffectPrefab, transform.position, Quaternion.identity);
		
		if(createShieldEffect == null)
		{
			return;
		}
        
        createShieldEffect.transform.position = transform.position;
        createShieldEffect.transform.Rotate(Vector3.right, 20);
	}
	
	public void DoDestroy()
	{
	    ShowShieldEffect();
		// Destroy takes effect only after the current frame's update, so the parent is told while
		// the shield still exists.
		transform.parent.gameObject.SendMessage("DestroyShield");
		
		Destroy(this.gameObject);
	}
}
