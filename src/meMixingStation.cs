/*
 * Holds the lock and display state of a mixing station. isActivated drives the collider, the
 * visibility of the "item" child and that child's sprite, and SetValuestoStations passes it to the
 * meMixing component on the same object. The sprite is the raw item's texture for the player's
 * current upgrade level of rawItemId.
 */
using UnityEngine;

public class meMixingStation : meMiddleBase {

    public bool isActivated;
    public int stationId;
    public int rawItemId;
    public void Activate() {
        isActivated = true;
        setStationLocks();
    }

    public override void SetValuestoStations() {
        GetComponent<meMixing>().SetInitValues(isActivated);
    }

    public override void OnTutorialStart() {
    }

    public void SetCurrentUpgrade() {

        PlayerData.ItemUpgrades playerUpgrades = meGameController.controller.GetApplianceUpgrade(processID, upgrades.Length - 1);
        int level = playerUpgrades.upgradeLevel;

        DisableifnotAvailforLevel();
        SetSprite();
    }

    public void DisableifnotAvailforLevel() {
        if (!isActivated) {
            // Capacity is set to zero only here; the else branch leaves it unchanged.
            defaultValue.capacity = 0;
            GetComponent<BoxCollider>().enabled = false;
        }
        else {
            GetComponent<BoxCollider>().enabled = true;
        }
    }
    private void setStationLocks() {
        Transform objImage = gameObject.transform.Find("item");
        if (objImage != null) {
            objImage.gameObject.SetActive(isActivated);
            // SetSprite looks the child up again and returns if it is missing.
            SetSprite();
        }
        GetComponent<BoxCollider>().enabled = isActivated;
    }

    void SetSprite() {
        Transform objImage = gameObject.transform.Find("item");
        if (objImage == null) {
            return;
        }
        // Used as an index into levelUpgrade, so it must be below the length of that array.
        int itemImageId = meGameController.controller.GetItemUpgrade(rawItemId).upgradeLevel;
        meRawItem rawItem = LevelConfigure.getRawItem(rawItemId);
        Sprite itemSprite = LevelConfigure.getInstance.getSpriteFromTexture(rawItem.levelUpgrade[itemImageId].upgradeTexture);
        objImage.gameObject.GetComponent<SpriteRenderer>().sprite = itemSprite;
    }


    /***
    *	This function transform or set the cooked item to provided object
    *
    ***/
    public void SetItemForMixing(GameObject obj) {
        // Does the same hand-over as meMixing.TranformItem, applied to this object's own food
        // children.
        meFoodItem[] itemsToTransform = GetComponentsInChildren<meFoodItem>();
        if (obj == null || itemsToTransform == null) {
            return;
        }

        for (int i = 0; i < itemsToTransform.Length; i++) {
            itemsToTransform[i].transform.parent = null;
            itemsToTransform[i].transform.parent = obj.transform;
            itemsToTransform[i].transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onProcessComplete();
        }
    }
}
