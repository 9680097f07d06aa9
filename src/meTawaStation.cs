using UnityEngine;

/// <summary>
/// Tawa appliance: its tawa spaces are its children (each meTawa reads defaultValue from
/// here); as many are enabled as its upgraded capacity allows.
/// </summary>
public class meTawaStation : meKitchenItems
{
	public override void SetValuestoStations()
	{
		SetCurrentUpgrade();
		GetCurrentChilds();
	}

	public override void OnTutorialStart()
	{
		SetCurrentUpgrade();
		// Tutorial cooking and burning take one second each.
		defaultValue.processTime = 1;
		defaultValue.burningTime = 1;
		GetCurrentChilds();
	}

	public void GetCurrentChilds()
	{
		// Spaces past capacity are disabled, so an inactive (capacity 0) tawa locks every space.
		meStationBase[] spaces = GetComponentsInChildren<meStationBase>();
		for (int i = 0; i < spaces.Length; i++)
		{
			spaces[i].SetInitValues(i < defaultValue.capacity, defaultValue);
		}
	}
}
