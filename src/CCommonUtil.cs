/*
 * Sets a transform's x scale to exactly 1 or -1 and keeps y and z, so repeated calls never toggle.
 */
using UnityEngine;

public class CCommonUtil : MonoBehaviour
{
    public static void LeftFlip(Transform tr)
    {
        Vector3 tmp = tr.localScale;
        tmp.x = 1.0f;
        tr.localScale = tmp;
    }
    
    public static void RightFlip(Transform tr)
    {
        Vector3 tmp = tr.localScale;
        tmp.x = -1.0f;
        tr.localScale = tmp;
    }
}
