using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cuisine's combo dishes; the levels list them after the plain dishes.
/// </summary>
public class meComboItemList : ScriptableObject
{
	public List<meComboItem> comboList = new List<meComboItem>();
}
