using UnityEngine;

/// <summary>
/// One cuisine's item data, an asset the scene gives LevelConfigure: its dishes, combos and raw
/// items.
/// </summary>
public class CusineData : ScriptableObject
{
	public meFoodItemList foodListObject;
	public meComboItemList comboItemList;
	public meRawItemList rawItemList;
}
