/*
 * Orders raw items by the unlock level of their first level-upgrade entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class RawItemSort : IComparer<meRawItem>
{
	public int Compare(meRawItem r1, meRawItem r2)
	{
		return r1.levelUpgrade[0].availableOnLevel.CompareTo(r2.levelUpgrade[0].availableOnLevel);
	}
}
