/*
 * Sets up the coastal dipping station from its purchased upgrade. SetCurrentUpgrade copies process
 * time and capacity, and it zeroes capacity and disables the collider while the station isn't
 * activated. GetCurrentChilds then enables one dipping storage pot per unit of capacity and
 * disables the rest. The tutorial path does the same with process and burning times forced to 1.
 */
using UnityEngine;

public class meDippingStation : meMiddleBase
{
    public bool isActivated;
    public void Activate()
    {
        isActivated = true;
        setStationLocks();
    }

    public override void SetValuestoStations()
    {
        SetCurrentUpgrade();
        GetCurrentChilds();
    }
    public override void OnTutorialStart()
    {
        SetCurrentUpgrade();
        // Set after SetCurrentUpgrade, so these tutorial values override the upgrade's process
        // time.
        defaultValue.processTime = 1;
        defaultValue.burningTime = 1;
        GetCurrentChilds();
    }

    public void SetCurrentUpgrade()
    {
        // upgradeLevel from the controller indexes directly into upgrades.
        var currentUpgrade = meGameController.controller.GetApplianceUpgrade(processID, upgrades.Length - 1);
        int index = currentUpgrade.upgradeLevel;
        defaultValue.processTime = upgrades[index].processTime;
        defaultValue.capacity = upgrades[index].capacity;
        DisableifnotAvailforLevel();
    }
    public void DisableifnotAvailforLevel()
    {
        if (!isActivated)
        {
            defaultValue.capacity = 0;
            GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            GetComponent<BoxCollider>().enabled = true;
        }
    }
    public void GetCurrentChilds()
    {
        int initialIterator=0;
        // Direct cast: this station needs the kitchen controller to be the coastal one, or an
        // InvalidCastException is thrown.
        meCoastalKitchenController coastalKitchenController= (meCoastalKitchenController)meSectionGeomatry.geomatry.kitchenController;
        // With capacity 0 only meDipping is disabled; the pots keep their previous state.
        if (defaultValue.capacity == 0)
        {
            GetComponent<meDipping>().SetInitValues(false);
            return;
        }else{ 
        GetComponent<meDipping>().SetInitValues(true);
        // For example, capacity 2 with four pots enables pots 0 and 1 and disables 2 and 3.
        for (int i = 0; i < coastalKitchenController.dippingStoragePot.Length; i++)
        {
            if (initialIterator < defaultValue.capacity)
            {
                coastalKitchenController.dippingStoragePot[initialIterator].GetComponent<meDippingContainer>().SetInitValues(true);
            }
            else
            {
                coastalKitchenController.dippingStoragePot[initialIterator].GetComponent<meDippingContainer>().SetInitValues(false);
            }
            initialIterator++;
        }
        }
    }
    void setStationLocks()
    {
        // The Lock child, if present, shows while the station isn't activated.
        Transform lockTransform = gameObject.transform.Find("Lock");
        if (lockTransform != null)
            lockTransform.gameObject.SetActive(!isActivated);
	}
}
