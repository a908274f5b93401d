/*
 * This sizes a circle collider and forwards tree-people info requests to its parent.
 */
using UnityEngine;

//타워(회전체)의 공격범위를 결정하는 함수
public class CAttackColliderArea : MonoBehaviour
{
    public float colliderSize;

    protected CircleCollider2D colliderArea;
    protected GameObject gameObjects;

    private void Awake()
    {
        gameObjects = GameObject.Find("GameObjects");
        colliderArea = GetComponent<CircleCollider2D>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetAttackColliderArea(float attack_area_size)
    {
        // The radius is double the given size, so 1.5 gives 3, the same doubling CAlly uses for
        // its monster scan.
        colliderArea.radius = attack_area_size * 2;
    }

    public void GetAttackTreePeopleInfo(CAttackTreePeopleInfo out_treepeople_info)
    {
        Transform target_rotation = transform.parent;
        // The same object reference goes to the parent, so whatever the parent's handler writes
        // into it is visible to the caller.
        target_rotation.SendMessage("GetAttackTreePeopleInfo", out_treepeople_info);
    }
}
