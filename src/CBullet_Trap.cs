/*
 * Reuses the parabolic flight, but when the timer ends it spawns dropAttackItemPrefab at the
 * bullet's position, passes it the attack info through InitTrap, and destroys the bullet without
 * splash damage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; //Dictionary를 쓰기위한 선언

public class CBullet_Trap : CBullet_Parabola
{
    public Object dropAttackItemPrefab;
    
    public void TrapBuild()
    {
        //생성한다.
        GameObject trap = (GameObject)Instantiate(dropAttackItemPrefab, transform.position, Quaternion.identity);
        trap.SendMessage("InitTrap", attackInfo);
    }
    
    protected override IEnumerator SplashBoom()
    {
        //목표물 근처 도달할 경우 함정 생성
        yield return new WaitForSeconds(time- .02f);
        
        TrapBuild();
        
        DoDestroy();
        
    }
    
}
