/*
 * Configures a chopping station from the player's appliance upgrade and then enables its dependent
 * objects. SetCurrentUpgrade copies process time and capacity from the upgrade level, and forces
 * capacity to 0 and disables the collider when the station is not activated. GetCurrentChilds
 * reads that capacity, so it has to run afterwards. It enables the meChopper and the first
 * capacity storage pots of the current kitchen controller, using the Holi controller for the
 * special-event cuisine.
 */
using UnityEngine;

public class meChoppingStation : meMiddleBase {

    public bool isActivated;

    /// <summary>
    /// Takes effect only on the next SetCurrentUpgrade, which reads this flag.
    /// </summary>
    public void Activate()
    {
        isActivated = true;
    }
	public override void SetValuestoStations(){
		SetCurrentUpgrade ();
		GetCurrentChilds ();
	}
	public override void OnTutorialStart()
	{
		SetCurrentUpgrade ();
		// Tutorial values are set after the upgrade values so they override processTime, while
		// capacity keeps its upgrade value.
		defaultValue.processTime = 1;
		defaultValue.burningTime = 1;
		GetCurrentChilds ();
	}
	public void SetCurrentUpgrade(){
		PlayerData.ItemUpgrades upgrade = meGameController.controller.GetApplianceUpgrade (processID,upgrades.Length-1);
		// Must be a valid index into upgrades.
		int index = upgrade.upgradeLevel;
		defaultValue.processTime = upgrades [index].processTime;
		defaultValue.capacity = upgrades [index].capacity;

		DisableifnotAvailforLevel ();
	}
    public void DisableifnotAvailforLevel()
    {
        if (!isActivated)
        {
            defaultValue.capacity = 0;
            GetComponent<BoxCollider>().enabled = false;
        }
        else
            GetComponent<BoxCollider>().enabled = true;
    }
	public void GetCurrentChilds(){
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            SpecialEvent_GetCurrentChilds();
            return;
        }
		int index = 0;
        // The cast throws InvalidCastException unless the current kitchen controller is a
        // meNorthernKitchenController.
        meNorthernKitchenController kitchencontroller = (meNorthernKitchenController)meSectionGeomatry.geomatry.kitchenController;
		if (defaultValue.capacity == 0) {
			GetComponent<meChopper>().SetInitValues(false);
		} else {
			GetComponent<meChopper>().SetInitValues(true);
			for(int i=0;i<kitchencontroller.choppingStoragePot.Length;i++)
			{
				// index always equals i, so with capacity 2 and 4 pots, pots 0 and 1 are enabled
				// and pots 2 and 3 are disabled.
				if (index < defaultValue.capacity) {
					kitchencontroller.choppingStoragePot [i].GetComponent<meChoppedContainer> ().SetInitValues (true);
				} else {
					kitchencontroller.choppingStoragePot [i].GetComponent<meChoppedContainer> ().SetInitValues (false);
				}
				index++;
			}
		}
	}
    /// <summary>
    /// Applies the same capacity rule as GetCurrentChilds, but to the Holi kitchen controller's
    /// pots.
    /// </summary>
    public void SpecialEvent_GetCurrentChilds()
    {
        int index = 0;
        meHoliKitchenController kitchencontroller = (meHoliKitchenController)meSectionGeomatry.geomatry.kitchenController;
        if (defaultValue.capacity == 0)
        {
            GetComponent<meChopper>().SetInitValues(false);
        }
        else
        {
            GetComponent<meChopper>().SetInitValues(true);
            for (int i = 0; i < kitchencontroller.choppingStoragePot.Length; i++)
            {
                if (index < defaultValue.capacity)
                {
                    kitchencontroller.choppingStoragePot[i].GetComponent<meChoppedContainer>().SetInitValues(true);
                }
                else
                {
                    kitchencontroller.choppingStoragePot[i].GetComponent<meChoppedContainer>().SetInitValues(false);
                }
                index++;
            }
        }
    }
    
}
