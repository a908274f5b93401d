using UnityEngine;

public class CBackgroundEffect : MonoBehaviour 
{
    public bool isExecuteAwake;
    //에셋번들에서 나중에 불러오는 백그라운드이펙트를 awake에서 효과를 줄 수 없어서 코드사용
    public GameObject effects;
	// Use this for initialization
	void Start () 
    {
        // Effects loaded later from an asset bundle stay hidden until EffectExecute, unless
        // isExecuteAwake is set.
        if ((isExecuteAwake == false) && (effects != null))
        {
            effects.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    //잠금처럼 해제될때 효과적용
    public void EffectExecute()
    {
        if (effects != null)
        {
            effects.SetActive(true);
        }
    }

}
