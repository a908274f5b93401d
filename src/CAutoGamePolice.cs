/*
 * This sums the screen coordinates of every left click since the last ClearTouchValue into static
 * counters. IsAutoGameUser compares that sum with the one saved for the same key in PlayerPrefs,
 * to spot runs replayed with identical taps.
 */
using UnityEngine;

//자동 게임 테스트 체크
public class CAutoGamePolice : MonoBehaviour
{

    //Notice : 오토게임사용자 체크
    public static int touchValueX = 0;
    public static int touchValueY = 0;

    // Use this for initialization
    void Start()
    {
        ClearTouchValue();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Clicks at (100,200) and (300,50) give the touch value "400-250".
            touchValueX = touchValueX + Mathf.RoundToInt(Input.mousePosition.x);
            touchValueY = touchValueY + Mathf.RoundToInt(Input.mousePosition.y);
        }
    }

    //오토게임을 사용하는 사용자인지를 체크하는 코드
    public static bool IsAutoGameUser(string episode_key)
    {

        // An empty key returns false without touching PlayerPrefs.
        if (episode_key.Length <= 0)
        {
            return false;
        }

        string episode_value = PlayerPrefs.GetString(episode_key, "0-0");

        string touchValue = touchValueX.ToString() + "-" + touchValueY.ToString();
        int autoCount = 0;

        Debug.Log(episode_key + " : " + touchValue + " vs " + episode_value);

        // A shared AutoCount counts matches across all keys and is not reset on a mismatch.
        // Matches 1 to 5 return false; the sixth resets the count to 0 and returns true.
        if (episode_value == touchValue)
        {
            autoCount = PlayerPrefs.GetInt("AutoCount", 0);
            autoCount ++;

            if (autoCount <= 5)
            {
                //처음에만 말고, 5번 입력동안 값이 계속 같다면 정상적인 사용자가 아님
                PlayerPrefs.SetInt("AutoCount", autoCount);
                Debug.Log("이 사용자는 오토 사용자로 생각됨. >>> " + autoCount.ToString());
                return false;
            }
            else
            {
                Debug.Log("이 사용자는 오토 사용자임.");
                PlayerPrefs.SetInt("AutoCount", 0);
                return true;
            }
        }
        else
        {
            PlayerPrefs.SetString(episode_key, touchValue);
            return false;
        }
    }


    public static void ClearTouchValue()
    {
        touchValueX = 0;
        touchValueY = 0;

    }
}
