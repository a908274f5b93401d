/*
 * Holds two public boolean flags that the constructor sets from its arguments.
 */
using UnityEngine;

public class CSirenInfo
{
	public bool		isSirenGroup;
	public bool		isOnlyLandMonster;
	
	public CSirenInfo( bool is_siren_group, bool is_only_landmonster )
	{
		isSirenGroup		= is_siren_group;
		isOnlyLandMonster	= is_only_landmonster;
	}
}
