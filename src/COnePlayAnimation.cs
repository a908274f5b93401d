using UnityEngine;

public class COnePlayAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 애니메이션 재생이 종료되면 파괴 되는 오브젝트.
    /// </summary>
    public void OnAnimationEndDestroy()
    {
        // This destroys the parent and this object with it, so the object needs a parent.
        Destroy(transform.parent.gameObject);
    }
}
