using UnityEngine;

public class CAttackArea : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void SetAreaSize(float area_size)
    {
        // Scales x and y only; z stays 1.
        transform.localScale = new Vector3(area_size, area_size, 1);
    }
}
