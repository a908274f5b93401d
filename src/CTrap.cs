/*
 * Base trap. Any 2D trigger contact calls Boom, which subclasses override. InitTrap stores the
 * attack info, and Update keeps the sprite's sorting order tied to the trap's height.
 */
using UnityEngine;

public class CTrap : MonoBehaviour
{
    protected CAttackInfo trapAttackInfo;
    protected SpriteRenderer sprite;
    public AudioClip trapAudioClip;

    private void Start()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
    }

    private void Update()
    {
        OrderZIndex();
    }
    
    private void OnTriggerEnter2D(Collider2D collider)
    {
        Boom();
    }

    public virtual void Boom()
    {

    }

    public virtual void InitTrap(CAttackInfo attack_info)
    {
        trapAttackInfo = new CAttackInfo(attack_info);
    }

    public void OrderZIndex()
    {
        // The sorting order is -y × 1000, truncated: y 0.25 gives -250 and y -0.3 gives 300, so
        // lower traps draw above higher ones.
        float order_zIndex = transform.position.y * 1000;
        if (order_zIndex <= 0)
        {
            order_zIndex = Mathf.Abs(order_zIndex);
        }
        else
        {
            order_zIndex = -order_zIndex;
        }

        sprite.sortingOrder = (int)order_zIndex;
    }

    public void DoDestory()
    {
        Destroy(gameObject);
    }
}
