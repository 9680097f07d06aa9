using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cuisine's dishes, in the order LevelConfigure lists them for the levels.
/// </summary>
public class meFoodItemList : ScriptableObject
{
	public List<meItem> foodItem = new List<meItem>();
}
