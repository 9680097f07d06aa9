/*
 * Base for cooking appliances. While enabled it hooks the virtual SetValuestoStations to
 * Events.onInGame and OnTutorialStart to the tutorial start event, and subclasses override both.
 * SetCurrentUpgrade copies process time, burning time and capacity for the current upgrade level
 * and zeroes capacity while the appliance isn't activated.
 */
using UnityEngine;

public class meKitchenItems : MonoBehaviour {

    public int processID;
    public bool isActivated;

    public Upgrades defaultValue;
    public Upgrades[] upgrades;
    public int iActiveLvl;

    public meStationBase[] stations;

    public void Activate()
    {
        isActivated = true;
    }

    private void OnDisable()
    {
        Events.onInGame -= SetValuestoStations;
        meTutorialHandler.onTutorialStart -= OnTutorialStart;
    }
    private void OnEnable()
    {
        Events.onInGame += SetValuestoStations;
        meTutorialHandler.onTutorialStart += OnTutorialStart;
    }

    public void SetCurrentUpgrade()
    {
        var currentUpgrade = meGameController.controller.GetApplianceUpgrade(processID, upgrades.Length-1);
        int index = currentUpgrade.upgradeLevel;
        bool isUpgraded = index == upgrades.Length-1;
        defaultValue.processTime = upgrades[index].processTime;
        defaultValue.burningTime = upgrades[index].burningTime;
        defaultValue.capacity = upgrades[index].capacity;
        // Must follow the copy, so an inactive appliance's zero capacity wins over the upgrade's.
        DisableifnotAvailforLevel();
    }
    public void DisableifnotAvailforLevel()
    {
        if (!isActivated)
        {
            defaultValue.capacity = 0;
        }
    }

    public virtual void SetValuestoStations(){}
    public virtual void OnTutorialStart() { }

}
