/*
 * A reference holder for one id, so a SendMessage receiver can fill it in.
 */
using UnityEngine;

public class CAttackTreePeopleInfo
{
    public string attackTreePeopleId;

    public CAttackTreePeopleInfo()
    {
    }
}
