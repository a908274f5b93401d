using UnityEngine;

/// <summary>
/// Sits on the Animator child and forwards animation events by name to the parent, which must
/// define each method or SendMessage logs an error.
/// </summary>
public class CAllyAnimation : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    //애니메이션 이벤트 호출
    public void AnimationEndEvent()
    {
        transform.parent.SendMessage("CheckAnimation");
    }

    //공격이 발동하기 직전에 호출되는 메소드
    public void AnimationShotDelayEvent()
    {
        transform.parent.SendMessage("ShotDelay");
    }

    //애니메이션 이벤트 호출
    public void AnimationShotEvent()
    {
        transform.parent.SendMessage("Shot");
    }

    //애니메이션 이벤트 호출
    public void AnimationSkill1ShotEvent()
    {
        transform.parent.SendMessage("Skill1AnimationShot");
    }

    //애니매이션 이벤트 호출
    public void AnimationSkill2ShotEvent()
    {
        transform.parent.SendMessage("Skill2AnimationShot");
    }

    
}
