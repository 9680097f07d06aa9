using UnityEngine;

/// <summary>
/// Warming line appliance (id 7): its warming spaces are its children; as many are enabled as its
/// upgraded capacity allows.
/// </summary>
public class meWarmingStation : meKitchenItems
{
	public override void SetValuestoStations()
	{
		SetCurrentUpgrade();
		meStationBase[] spaces = GetComponentsInChildren<meStationBase>();
		for (int i = 0; i < spaces.Length; i++)
		{
			spaces[i].SetInitValues(i < defaultValue.capacity, defaultValue);
		}
	}

	public override void OnTutorialStart()
	{
		SetValuestoStations();
	}
}
