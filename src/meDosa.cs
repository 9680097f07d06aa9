/*
 * Drives a dosa-style cooking station built on meStationPlusControl. Items come in through
 * PlaceItemToProcessor and cook under the base no-burn process each frame; once cooked, the
 * station applies the dependent texture, repositions the item and changes its cover state.
 * Finished contents are taken through combo checks or swapped for held items through the
 * ReplaceItemsWithHandsMultiple overloads, which reset item, itemOnStation and the cooked, burnt
 * and done flags. isDone gates removal: placing over existing contents is refused until it is
 * true. SetCover is true only while the item is COOKING.
 */
using System.Collections.Generic;
using UnityEngine;

public class meDosa : meStationPlusControl
{
    public override void SetValuestoStations()
    {
        base.SetValuestoStations();
        // Cover status follows whether the station is activated.
        SetCoverStatus(isActivated);
    }

    /// <summary>
    /// Replaces the base per-frame update; only the no-burn process runs each frame.
    /// </summary>
    public override void Update()
    {
        NoBurnProcess();
    }

    private void NoBurnProcess()
    {
        if (item == null)
        {
            return;
        }

        base.NoBurnProcess();

        // isDone set below makes this run once per cooked item, until a new placement clears it.
        if (itemOnStation && item.currentFoodState == meFoodItem.iStates.COOKED && !isDone)
        {
            GameObject frefObj = getObjFromStation();
            meFoodItem fItem = frefObj.GetComponent<meFoodItem>();
            if (frefObj != null)
            {
                // Uses the dependent texture from the item's meItem definition.
                fItem.ChangeSprite(fItem.foodItem.getDependentTexture2D());
                // The cooked item drops from y 0.27, set in TransformItem, to -0.23.
                frefObj.transform.localPosition = new Vector3(0f, -0.23f, -0.5f);
            }
            frefObj.GetComponent<SpriteRenderer>().enabled = true;
            isDone = true;
            isBusy = false;
            SetCover(false);
            SetCoverStatus(true);
        }
    }

    /// <summary>
    /// After the base transform, shrinks the item to 70% of its current scale and places it at y
    /// 0.27 on the station.
    /// </summary>
    public override void TransformItem(GameObject refObj, meFoodItem fItem, Texture2D texture)
    {
        base.TransformItem(refObj, fItem, texture);

        GameObject fObj = fItem.gameObject;
        fObj.transform.localScale *= 0.7f;
        fObj.transform.localPosition = new Vector3(0f, 0.27f, -0.5f);
    }

    /// <summary>
    /// Removes, in place, every item whose dependentItemID is -1, iterating backwards so RemoveAt
    /// does not shift unvisited entries, and returns the same list. For example, IDs [-1, 5, -1]
    /// leave [5].
    /// </summary>
    public List<meFoodItem> DependentItems(List<meFoodItem> input)
    {
        for (int i = input.Count - 1; i >= 0; i--)
        {
            if (input[i].foodItem.dependentItemID == -1)
            {
                input.RemoveAt(i);
            }
        }

        return input;
    }

    /// <summary>
    /// Nothing happens when there are no incoming or station items. With no incoming list, or when
    /// the station holds items it cannot accept more beside, the contents must be done and must
    /// pass a combo check, which clears the station. New items are then placed if the station is
    /// empty or holds only dependent items, or if it accepts them and none shares the current
    /// item's ID. A busy station refuses placement.
    /// </summary>
    public override void PlaceItemToProcessor(List<meFoodItem> tItems)
    {
        meFoodItem[] items = getObjFromStation(true);

        if (tItems == null && items == null)
        {
            return;
        }
        else if (tItems == null || (items != null && !canAcceptItemInStation()))
        {
            if (!isDone)
            {
                return;
            }

            if (tItems != null)
            {
                if (CheckForComboProcess(tItems.ToArray(), true))
                {
                    isDone = false;
                    item = null;
                    itemOnStation = false;
                }
                else
                {
                    return;
                }
            } else if(CheckForComboProcess((meFoodItem)null)) {
                isDone = false;
                item = null;
                itemOnStation = false;
            } else {
                return;
            }

            if (meGameController.controller.isInGameTutorial())
            {
                meTutorialHandler.onProcessComplete();
            }
        }

        if (tItems != null)
        {
            // An empty station, or one holding only the dependent item, takes the new items
            // directly.
            if (items == null || itemInsideIsOnlyDependent())
            {
                if (isBusy)
                {
                    return;
                }
                isDone = false;
                base.PlaceItemToProcessor(tItems);
                if (itemInsideIsOnlyDependent())
                {
                    if (meGameController.controller.isInGameTutorial())
                    {
                        meTutorialHandler.onProcessComplete();
                    }
                }
            }
            else if (items != null && tItems != null && canAcceptItemInStation() && !isAreadyExist(tItems))
            {
                // The second path adds items beside accepted contents only when no incoming item
                // shares the itemId of the item already there.
                if (isBusy)
                {
                    return;
                }
                isDone = false;
                base.PlaceItemToProcessor(tItems);

                if (itemInsideIsOnlyDependent())
                {
                    if (meGameController.controller.isInGameTutorial())
                    {
                        meTutorialHandler.onProcessComplete();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Swaps the station's object for a hand object matched to all IDs in tItem, moves every
    /// non-burnt incoming item onto the station and resets the station state. Returns
    /// {stationObject, handObject}, or null when no hand matches.
    /// </summary>
    public override GameObject[] ReplaceItemsWithHandsMultiple(meFoodItem[] tItem)
    {
        GameObject refObj = container.getItemHand(getListIds(tItem), false, processID);

        if (refObj == null)
        {
            return null;
        }

        GameObject[] fObj = new GameObject[2];
        fObj[0] = getObjFromStation();
        fObj[0].transform.parent = null;
        fObj[1] = refObj;


        for (int i = 0; i < tItem.Length; i++)
        {
            // Burnt items are left where they are.
            if (tItem[i].currentFoodState != meFoodItem.iStates.BURENED)
            {
                TransformItem(this.gameObject, tItem[i], null);
            }
        }

        item = null;
        itemOnStation = false;
        isCooked = false;
        isBurnt = false;
        isDone = false;
        return fObj;
    }

    /// <summary>
    /// Single-item swap: a burnt item returns null and stays on the station.
    /// </summary>
    public override GameObject[] ReplaceItemsWithHandsMultiple(meFoodItem tItem)
    {
        // Unlike the array overload, the hand lookup here passes the single itemId with a true
        // flag instead of processID.
        GameObject refObj = container.getItemHand(tItem.foodItem.itemId, true);

        if (refObj == null)
        {
            return null;
        }

        GameObject[] fObj = new GameObject[2];
        fObj[0] = getObjFromStation();

        if (tItem.currentFoodState != meFoodItem.iStates.BURENED)
        {
            fObj[0].transform.parent = null;
            fObj[1] = refObj;
            TransformItem(this.gameObject, tItem, null);
            item = null;
            itemOnStation = false;
            isCooked = false;
            isBurnt = false;
            isDone = false;
            return fObj;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// True when the station is empty, or when any item on it either waits for this processID next
    /// or has dependentItemID -1.
    /// </summary>
    private bool canAcceptItemInStation()
    {
        meFoodItem[] _items = getObjFromStation(true);
        if (_items == null)
        {
            return true;
        }

        for (int i = 0; i < _items.Length; i++)
        {
            if (_items[i].nextPID == processID || _items[i].foodItem.dependentItemID == -1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when any incoming item has the same itemId as the item currently on the station; false
    /// for an empty station.
    /// </summary>
    private bool isAreadyExist(List<meFoodItem> tItems)
    {
        meFoodItem fItem = getItemFromStation();

        if (fItem == null)
        {
            return false;
        }

        for (int i = 0; i < tItems.Count; i++)
        {
            if (fItem.foodItem.itemId == tItems[i].foodItem.itemId)
            { 
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Reacts only to phase changes while an item is present, so repeated calls with the same phase
    /// do not touch the cover.
    /// </summary>
    protected override void ItemPhase(meFoodItem.iStates phase)
    {
        if (item == null)
        {
            return;
        }

        if (phase == itemPhase)
        {
            return;
        }

        itemPhase = phase;

        SetCover(phase == meFoodItem.iStates.COOKING);
    }
}
