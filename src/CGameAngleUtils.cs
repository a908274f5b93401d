/*
 * Turns the direction from one position to another into an angle in degrees, then maps that angle
 * to a direction label for eight-way or six-way animation. Both label methods call GetAngle and
 * test the angle against fixed sector bounds in turn.
 */
using UnityEngine;

public class CGameAngleUtils
{
    // 2点間の角度
    public static float GetAngle( Vector3 start_pos, Vector3 target_pos )
    {
        Vector3 s = target_pos - start_pos;
        
        // 今回2D空間で完結するのでz成分は条件に含まない
        float angle = Mathf.Atan2(s.y, s.x) * Mathf.Rad2Deg;
        
        return angle;
    }

	// ８方向の角度を取得
    public static string ChooseAnimation8( Vector3 start_pos, Vector3 target_pos )
    {
        // Eight 45-degree sectors centred on multiples of 45; an angle of 30 falls in 22.5 to 67.5
        // and gives "RightUp".
        float angle = CGameAngleUtils.GetAngle( start_pos, target_pos );

        // 角度から条件分岐しアニメーションを選択
        if ( -157.5f <= angle && angle < -112.5f )
        {
            return	"LeftDown";
        }
        else if ( -112.5f <= angle && angle < -67.5f )
        {
            return	"Down";
        }
        else if ( -67.5f <= angle && angle < -22.5f )
        {
            return "RightDown";
        }
        else if ( -22.5f <= angle && angle < 22.5f )
        {
            return "Right";
        }
        else if ( 22.5f <= angle && angle < 67.5f )
        {
            return "RightUp";
        }
        else if ( 67.5f <= angle && angle < 112.5f )
        {
            return "Up";
        }
        else if ( 112.5f <= angle && angle < 157.5f )
        {
            return "LeftUp";
        }
        else if ( 157.5f <= angle || angle < -157.5f )
        {
            return "Left";
        }

        // Reached only when every comparison is false, as with a NaN angle.
        return "Error";
    }

    // ６方向の角度を取得
    public static string ChooseAnimation6( Vector3 start_pos, Vector3 target_pos )
    {
        // Six 60-degree sectors with no plain Up or Down, so 100 gives "LeftUp" and -90 gives
        // "RightDown".
        float angle = CGameAngleUtils.GetAngle( start_pos, target_pos );

        // 角度から条件分岐しアニメーションを選択
        if( -150 <= angle && angle < -90 )
        {
            return "LeftDown";
        }
        else if( -90 <= angle && angle < -30 )
        {
            return "RightDown";
        }
        else if( -30 <= angle && angle < 30 )
        {
            return "Right";
        }
        else if( 30 <= angle && angle < 90 )
        {
            return "RightUp";
        }
        else if ( 90 <= angle && angle < 150 )
        {
            return "LeftUp";
        }
        else if( 150 <= angle || angle < -150 )
        {
            return "Left";
        }

        return "Error";
    }
}
