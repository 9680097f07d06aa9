/*
 * Frying appliance: it applies the inherited upgrade values, then enables the first capacity
 * fry-station spaces with those values and disables the rest. The tutorial path forces 1-second
 * process and burning times.
 */
using UnityEngine;

public class meFryingStation : meKitchenItems
{
    // Use this for initialization
    void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}

	public override void SetValuestoStations()
	{
		SetCurrentUpgrade();
		GetCurrentChilds();
	}

	public override void OnTutorialStart()
	{
		SetCurrentUpgrade();
		defaultValue.processTime=1;
		defaultValue.burningTime=1;
		GetCurrentChilds();
	}

	public void GetCurrentChilds()
	{
		int initialIterator=0;
		// For example, capacity 3 with five spaces enables spaces 0–2 and disables 3–4, each one
		// receiving defaultValue.
		for (int i = 0; i < meSectionGeomatry.geomatry.kitchenController.fryStationSpace.Length; i++)
		{
			if (initialIterator < defaultValue.capacity)
			{
				meSectionGeomatry.geomatry.kitchenController.fryStationSpace[initialIterator].GetComponent<meStationBase>().SetInitValues(true,defaultValue);
            }
			else
			{
				meSectionGeomatry.geomatry.kitchenController.fryStationSpace[initialIterator].GetComponent<meStationBase>().SetInitValues(false ,defaultValue);
			}
			initialIterator++;
		}
	}
}
