/*
 * Pushes setup into the meStationBase on the same object; in the tutorial, process and burn time
 * are first set to 1.
 */
using UnityEngine;

public class meMomoStation : meKitchenItems {

    public override void SetValuestoStations() {
        SetCurrentUpgrade();
        GetCurrentChilds();
    }

    public override void OnTutorialStart() {
        SetCurrentUpgrade();
        defaultValue.processTime = 1;
        defaultValue.burningTime = 1;

        GetCurrentChilds();
    }
    public void GetCurrentChilds() {
        meStationBase childStation = gameObject.GetComponent<meStationBase>();
        childStation.SetInitValues(isActivated);
    }
}
