/*
 * Sets up the spice-mix station from its purchased upgrade. SetCurrentUpgrade copies process time
 * and capacity, and it zeroes capacity and disables the collider while the station isn't
 * activated. GetCurrentChilds then enables one spice storage pot per unit of capacity. The
 * tutorial path forces 1-second times.
 */
using UnityEngine;

public class meMasalaStation: meMiddleBase
{
    public bool isActivated;

    public void Activate()
    {
        isActivated = true;
    }

    public override void SetValuestoStations()
    {
        SetCurrentUpgrade();
        GetCurrentChilds();
    }
    public override void OnTutorialStart()
    {
        SetCurrentUpgrade();
        // Applied after SetCurrentUpgrade, so the tutorial's process time overrides the upgrade's.
        defaultValue.processTime = 1;
        defaultValue.burningTime = 1;
        GetCurrentChilds();
    }

    public void SetCurrentUpgrade()
    {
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
            GetComponent<BoxCollider>().enabled= false;
        }
        else{
            GetComponent<BoxCollider>().enabled= true;
        }
    }
    public void GetCurrentChilds()
    {
        int initialIterator=0;
        // With capacity 0 only meMasalaMix is disabled; the storage pots keep their previous
        // state.
        if (defaultValue.capacity == 0)
        {
            GetComponent<meMasalaMix>().SetInitValues(false);
            return;
        }else
        GetComponent<meMasalaMix>().SetInitValues(true);
        // For example, capacity 1 with three pots enables pot 0 and disables pots 1 and 2.
        for (int i = 0; i < meSectionGeomatry.geomatry.kitchenController.spicesStoragePot.Length; i++)
        {
            if (initialIterator < defaultValue.capacity)
            {
                meSectionGeomatry.geomatry.kitchenController.spicesStoragePot[initialIterator].GetComponent<meMasalaContainer>().SetInitValues(true);
            }
            else
            {
                meSectionGeomatry.geomatry.kitchenController.spicesStoragePot[initialIterator].GetComponent<meMasalaContainer>().SetInitValues(false);
            }
            initialIterator++;
        }
    }
}
