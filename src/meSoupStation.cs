using UnityEngine;

/// <summary>
/// Soup pot appliance, on the same object as its meSoup, which reads defaultValue from here; the
/// pot is unlocked while the appliance is activated.
/// </summary>
public class meSoupStation : meKitchenItems
{
	public override void SetValuestoStations()
	{
		SetCurrentUpgrade();
		GetComponent<meStationBase>().SetInitValues(isActivated, defaultValue);
	}

	public override void OnTutorialStart()
	{
		SetCurrentUpgrade();
		// Tutorial soup takes one second.
		defaultValue.processTime = 1;
		GetComponent<meStationBase>().SetInitValues(isActivated, defaultValue);
	}
}
