/*
 * Sets up the automatic station's pots from the current upgrade. SetCurrentUpgrade copies process
 * time and capacity from the upgrade table and forces capacity to 0 when the station is not
 * activated. GetCurrentChilds then enables meAuto and the first capacity pots. PlaceItemToEmptyPot
 * and isPotAvailable scan the same pots under the same capacity limit, which is what meAuto uses
 * to check and fill them. Activate unlocks the station and shows its item child.
 */
using UnityEngine;
using Spine.Unity;
public class meAutoStation : meMiddleBase {
    public bool isActivated;
    public int stationId;
    public GameObject[] storagePots = new GameObject[4];
    public void Activate() {
        this.isActivated = true;
        setStationLocks();
    }


    #region Hud&Tutorial
    public override void SetValuestoStations() {
        SetCurrentUpgrade();
        GetCurrentChilds();
    }

    public override void OnTutorialStart() {
        SetCurrentUpgrade();
        // Tutorial
        defaultValue.processTime = 1;
        defaultValue.burningTime = 1;
        GetCurrentChilds();
    }

    public void SetCurrentUpgrade() {
        // The returned upgradeLevel indexes upgrades directly, so it must lie in
        // 0..upgrades.Length-1.
        PlayerData.ItemUpgrades iUpgrade = meGameController.controller.GetApplianceUpgrade(processID, upgrades.Length - 1);
        int currentGroove = iUpgrade.upgradeLevel;
        defaultValue.processTime = upgrades[currentGroove].processTime;
		
        defaultValue.capacity = upgrades[currentGroove].capacity;
        // Must follow the capacity copy; otherwise an inactive station would keep its upgrade
        // capacity.
        DisableifnotAvailforLevel();
    }

    public void DisableifnotAvailforLevel() {
        if (!isActivated) {
            defaultValue.capacity = 0;
            GetComponent<BoxCollider>().enabled = false;
        }
        else {
            GetComponent<BoxCollider>().enabled = true;
        }
    }

    public void GetCurrentChilds() {
        int j = 0;

        meIndoChinakitchenController kitchencontroller = (meIndoChinakitchenController) meSectionGeomatry.geomatry.kitchenController;
        // Capacity 0 disables meAuto and leaves the pots alone; otherwise pots below capacity are
        // enabled and emptied and the rest disabled. Example: capacity 2 with four pots enables
        // pots 0 and 1 and disables 2 and 3.
        if (defaultValue.capacity == 0) {
            GetComponent<meAuto>().SetInitValues(false);
        }
        else {
            GetComponent<meAuto>().SetInitValues(true);
            for (int i = 0; i < storagePots.Length; i++) {
                if (j < defaultValue.capacity) {
                    storagePots[j].GetComponent<meAutoContainer>().SetInitValues(true);
                    storagePots[j].GetComponent<meAutoContainer>().isEmpty = true;
                }
                else {
                    storagePots[j].GetComponent<meAutoContainer>().SetInitValues(false);
                }
                j++;
            }
        }
    }

    #endregion
    void setStationLocks() {
        Transform child = this.gameObject.transform.Find("item");
        if (child != null) {
            child.gameObject.SetActive(this.isActivated);
        }
    }

    public void SetItemForMixing(GameObject obj) {
        meFoodItem[] items = GetComponentsInChildren<meFoodItem>();
        if (obj == null || items == null) {
            return;
        }
        for (int i = 0; i < items.Length; i++) {
            items[i].transform.parent = null;
            items[i].transform.parent = obj.transform;
            items[i].transform.localPosition = new Vector3(0f, 0f, -0.5f);
        }
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onProcessComplete();
        }
    }

    public void PlaceItemToEmptyPot() {
        for (int i = 0; i < storagePots.Length; i++) {
            // Fills only the first empty pot below capacity; with none free, the call does
            // nothing.
            if (i < defaultValue.capacity && storagePots[i].GetComponent<meAutoContainer>().isEmpty) {
                storagePots[i].GetComponent<meAutoContainer>().InitWithItem();
                break;
            }
        }
    }

    public bool isPotAvailable() {
        for (int i = 0; i < storagePots.Length; i++) {
            if (i < defaultValue.capacity && storagePots[i].GetComponent<meAutoContainer>().isEmpty) {
                return true;
            }
        }
        return false;
    }
}
