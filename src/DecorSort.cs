/*
 * Orders decor upgrade entries by their first upgrade's unlock level; entries with an empty
 * upgrade list compare as equal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class DecorSort : IComparer<UIDecorUpgrades>
{
	public int Compare(UIDecorUpgrades r1, UIDecorUpgrades r2)
	{
		if(r1.upgrades.Length > 0 && r2.upgrades.Length > 0)
			return r1.upgrades[0].levelAvailableOn.CompareTo(r2.upgrades[0].levelAvailableOn);
		else
			return 0;
	}

}
