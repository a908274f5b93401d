/*
 * Each frame, this sets the sprite's sortingOrder to -y*1000 truncated toward zero, so lower
 * objects draw in front; y = -0.5 gives 500.
 */
using UnityEngine;

public class CBackgroundObject : MonoBehaviour
{
    protected SpriteRenderer spriteRenderer;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        OrderZIndex();
    }

    public void OrderZIndex()
    {

        float pos = transform.position.y * 1000;

        if (pos <= 0)
        {
            pos = Mathf.Abs(pos);
        }
        else
        {
            pos = -pos;
        }

        spriteRenderer.sortingOrder = (int)pos;

    }
}
