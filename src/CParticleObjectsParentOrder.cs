using UnityEngine;

public class CParticleObjectsParentOrder : MonoBehaviour {

    protected SpriteRenderer parentSprite;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 부모 스프라이트를 찾아 순서보다 앞에 오도록 순서를 정함.
    /// </summary>
    public void InitParticleOrder()
    {
        // Searches the parent, its children and this subtree, and takes the first SpriteRenderer
        // found.
        parentSprite = transform.parent.GetComponentInChildren<SpriteRenderer>();
 
        // If no sprite is found, every order is left as it was.
        if (parentSprite != null)
        {
            //게임 오브젝트의 particle object 순서 정함.
            CParticleObject particle = GetComponent<CParticleObject>();
            if (particle != null)
            {
                particle.particleSystem.renderer.sortingLayerName = parentSprite.sortingLayerName;
                // Same layer, one step higher, so it draws in front of the sprite; for example,
                // order 5 gives 6.
                particle.particleSystem.renderer.sortingOrder = parentSprite.sortingOrder + 1;
            }

            //자식(연출)의 particle object 순서 정함.
            CParticleObject[] particles = GetComponentsInChildren<CParticleObject>();
            foreach (CParticleObject child in particles)
            {
                child.particleSystem.renderer.sortingLayerName = parentSprite.sortingLayerName;
                child.particleSystem.renderer.sortingOrder = parentSprite.sortingOrder + 1;
            }
        }
    }
}
