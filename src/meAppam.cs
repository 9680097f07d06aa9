/*
 * Runs a covered cooking station on top of meStationPlusControl. Items enter through the
 * PlaceItemToProcessor overloads and are cooked by the base class. ItemPhase closes the cover
 * while an item is COOKING. Each frame NoBurnProcess catches the COOKED state, swaps in the
 * dependent texture and opens the cover. The isDone, isBusy, item and itemOnStation flags are
 * shared by these paths: a finished item is taken through a combo or a
 * ReplaceItemsWithHandsMultiple overload, and both clear the flags so the station accepts new
 * input.
 */
using System.Collections.Generic;
using UnityEngine;
public class meAppam : meStationPlusControl {
    public override void SetValuestoStations() {
        base.SetValuestoStations();
        SetCoverStatus(isActivated);
    }
    // Update is called once per frame
    public override void Update() {
        // Only the no-burn check runs each frame; base.Update is not called from this override.
        NoBurnProcess();
    }
    private void NoBurnProcess() {
        base.NoBurnProcess();
        // isDone gates this block, so the texture swap and cover opening happen once per cooked
        // item; the flag is cleared again when the item is collected or combined.
        if (itemOnStation && item.currentFoodState == meFoodItem.iStates.COOKED && !isDone) {
            GameObject obj = getObjFromStation();
            meFoodItem fitem = obj.GetComponent<meFoodItem>();
            if (obj != null) {
                // Shows the cooked look by switching to the texture of the item's dependent food,
                // then moves it down to y -0.23, below the y 0.27 that TransformItem uses while it
                // cooks.
                fitem.ChangeSprite(fitem.foodItem.getDependentTexture2D());
                obj.transform.localPosition = new Vector3(0f, -0.23f, -0.5f);
            }
            obj.GetComponent<SpriteRenderer>().enabled = true;
            isDone = true;
            // Frees the station and opens the cover so the finished item can be taken.
            isBusy = false;
            SetCover(false);
            SetCoverStatus(true);
        }
    }
    public override void TransformItem(GameObject refObj, meFoodItem fItem, Texture2D texture) {
        base.TransformItem(refObj, fItem, texture);
        GameObject obj = fItem.gameObject;
        // Multiplies whatever scale the base left by 0.7, so a unit scale becomes 0.7; the item
        // sits at y 0.27 until NoBurnProcess moves it down when cooked.
        obj.transform.localScale *= 0.7f;
        obj.transform.localPosition = new Vector3(0f, 0.27f, -0.5f);
    }
    public override void PlaceItemToProcessor(meFoodItem tItem) {
        meFoodItem[] existFoodItem = getObjFromStation(true);
        // Empty hands on an empty station do nothing.
        if (tItem == null && existFoodItem == null) {
            return;
        }
        else if (tItem == null && existFoodItem != null) {
            // With empty hands, a combo is tried only when the first item on the station has
            // nextPID -1.
            if (existFoodItem[0].nextPID != -1) {
                return;
            }
            CheckForComboProcess(tItem);
        }
        else if (existFoodItem == null || existFoodItem.Length < 2) {
            base.PlaceItemToProcessor(tItem);
        }
    }
    public override void PlaceItemToProcessor(List<meFoodItem> tItems) {
        meFoodItem[] existFoodItem = getObjFromStation(true);
        if (tItems == null && existFoodItem == null) {
            return;
        }
        else if (tItems == null || (existFoodItem != null && !canAcceptItemInStation())) {
            // Nothing can be taken before NoBurnProcess has marked the item done.
            if (!isDone) {
                return;
            }
            if (tItems != null) {
                if (CheckForComboProcess(tItems.ToArray(), true)) {
                    this.isDone = false;
                    this.item = null;
                    itemOnStation = false;
                }
                else {
                    return;
                }
            }
            else {
                if (CheckForComboProcess((meFoodItem)null)) {
                    this.isDone = false;
                    this.item = null;
                    itemOnStation = false;
                }
                else {
                    return;
                }
            }
            if (meGameController.controller.isInGameTutorial()) {
                meTutorialHandler.onProcessComplete();
            }
        }
        // Places the held items when the station was empty at the start of the call or holds only
        // a dependent item; a busy station refuses.
        if (tItems != null && (existFoodItem == null || itemInsideIsOnlyDependent())) {
            if (isBusy) {
                return;
            }
            // Clearing isDone lets NoBurnProcess react again once the new batch is cooked.
            this.isDone = false;
            base.PlaceItemToProcessor(tItems);
            if (itemInsideIsOnlyDependent() && meGameController.controller.isInGameTutorial()) {
                meTutorialHandler.onProcessComplete();
            }
        }
        else if (existFoodItem != null && tItems != null && canAcceptItemInStation() && !isAreadyExist(tItems)) {
            if (isBusy) {
                return;
            }
            this.isDone = false;
            base.PlaceItemToProcessor(tItems);
            if (itemInsideIsOnlyDependent() && meGameController.controller.isInGameTutorial()) {
                meTutorialHandler.onProcessComplete();
            }
        }
    }
    /// <summary>
    /// Collects itemIds in array order; this list is the key that ReplaceItemsWithHandsMultiple
    /// passes to the container.
    /// </summary>
    List<int> getListIds(meFoodItem[] tItem) {
        List<int> lstItem = new List<int>();
        for (int i = 0; i < tItem.Length; i++) {
            lstItem.Add(tItem[i].foodItem.itemId);
        }
        return lstItem;
    }
    public override GameObject[] ReplaceItemsWithHandsMultiple(meFoodItem[] tItem) {
        // A null hand item means the container returned nothing for this id list and process, and
        // the station is left untouched.
        GameObject handItem = container.getItemHand(getListIds(tItem), false, processID);
        if (handItem == null) {
            return null;
        }
        // Element 0 is the station's item, detached from the station; element 1 is the hand item
        // from the container.
        GameObject[] ar = new GameObject[2];
        ar[0] = getObjFromStation();
        ar[0].transform.parent = null;
        ar[1] = handItem;
        // Burnt items are not moved onto the station.
        for (int i = 0; i < tItem.Length; i++) {
            if (tItem[i].currentFoodState != meFoodItem.iStates.BURENED) {
                TransformItem(base.gameObject, tItem[i], null);
            }
        }
        // Resetting these flags empties the station, so the next PlaceItemToProcessor call is
        // accepted.
        this.item = null;
        itemOnStation = false;
        isCooked = false;
        isBurnt = false;
        isDone = false;
        return ar;
    }
    public override GameObject[] ReplaceItemsWithHandsMultiple(meFoodItem tItem) {
        GameObject handItem = container.getItemHand(tItem.foodItem.itemId, true);
        if (handItem == null) {
            return null;
        }
        GameObject[] ar = new GameObject[2];
        ar[0] = getObjFromStation();
        // A burnt item returns null and leaves the station and its flags as they were.
        if (tItem.currentFoodState != meFoodItem.iStates.BURENED) {
            ar[0].transform.parent = null;
            ar[1] = handItem;
            TransformItem(base.gameObject, tItem, null);
            this.item = null;
            itemOnStation = false;
            isCooked = false;
            isBurnt = false;
            isDone = false;
            return ar;
        }
        else {
            return null;
        }
    }
    /// <summary>
    /// True for an empty station, or when any item on it expects this processID next or has
    /// dependentItemID -1. Example: items with nextPID 5 and 7 on a station whose processID is 5
    /// give true.
    /// </summary>
    bool canAcceptItemInStation() {
        meFoodItem[] existFoodItem = getObjFromStation(true);
        if (existFoodItem == null) {
            return true;
        }
        for (int i = 0; i < existFoodItem.Length; i++) {
            if (existFoodItem[i].nextPID == processID || existFoodItem[i].foodItem.dependentItemID == -1) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Compares only the single item from getItemFromStation with each held item's itemId; an empty
    /// station returns false.
    /// </summary>
    bool isAreadyExist(List<meFoodItem> tItems) {
        meFoodItem alreadyItem = getItemFromStation();
        if (alreadyItem == null) {
            return false;
        }
        for (int i = 0; i < tItems.Count; i++) {
            if (alreadyItem.foodItem.itemId == (tItems[i]).foodItem.itemId) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Calls with no item, or with the phase already set, are ignored, so the cover changes only
    /// when the phase changes; it stays closed only during COOKING.
    /// </summary>
    protected override void ItemPhase(meFoodItem.iStates phase) {
        if (item == null) {
            return;
        }
        if (phase == itemPhase) {
            return;
        }
        this.itemPhase = phase;
        SetCover(phase == meFoodItem.iStates.COOKING);
    }
}
