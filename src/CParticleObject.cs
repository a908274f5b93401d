using UnityEngine;

public class CParticleObject : MonoBehaviour {

    /// <summary>
    /// 스프라이트가 그려질 레이어 이름.
    /// </summary>
    public string layerName;

    /// <summary>
    /// 스프라이트가 그려질 레이어에서의 순서. 
    /// 숫자가 높을 수록 앞에 그려짐.
    /// </summary>
    public int order;

	// Use this for initialization
	void Start () {
        // Runs once at Start and overwrites any order that InitParticleOrder set earlier.
        particleSystem.renderer.sortingLayerName = layerName;
        particleSystem.renderer.sortingOrder = order;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
