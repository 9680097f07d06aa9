using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cuisine's raw items with their upgrade levels (cost, wastage, coins per portion).
/// </summary>
public class meRawItemList : ScriptableObject
{
	public List<meRawItem> rawItems = new List<meRawItem>();
}
