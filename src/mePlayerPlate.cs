using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One of the player's hand plates (meContainer.leftPlate/rightPlate, on the plate object itself).
/// A plate can carry every prepared form of one raw item; these pick the ones a process takes.
/// </summary>
public class mePlayerPlate : MonoBehaviour
{
    /// <summary>
    /// Items waiting for processID that are neither cooked nor burnt.
    /// </summary>
    public List<meFoodItem> getPossibleItemFromHand(int processID)
    {
        List<meFoodItem> items = getPossibleItemIncludeCooked(processID);
        items.RemoveAll(item => item.isCooked());
        return items;
    }

    /// <summary>
    /// Items waiting for processID, cooked ones too; burnt items are left out. An item that has not
    /// started (nextPID 0) waits for its first process.
    /// </summary>
    public List<meFoodItem> getPossibleItemIncludeCooked(int processID)
    {
        List<meFoodItem> items = new List<meFoodItem>();
        foreach (meFoodItem item in GetComponentsInChildren<meFoodItem>())
        {
            int next = item.nextPID == 0 ? item.foodItem.processIds[0] : item.nextPID;
            if (next == processID && !item.isBurnt())
            {
                items.Add(item);
            }
        }
        return items;
    }
}
