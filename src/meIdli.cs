/*
 * Idli cooking station on meStationPlusControl that runs only the no-burn process each frame. When
 * an item finishes cooking it is lowered, marked done, and the cover status is set to true; the
 * three-argument TransformItem sets it back to false when an item is placed. Finished food is
 * offered to a combo check before any new item is placed.
 */
using UnityEngine;

public class meIdli : meStationPlusControl
{
    public override void SetValuestoStations()
    {
        base.SetValuestoStations();
        SetCoverStatus(isActivated);
    }

    public override void OnGameOver()
    {
        base.OnGameOver();
    }

    public override void Update()
    {
        NoBurnProcess();
    }

    private void NoBurnProcess()
    {
        base.NoBurnProcess();

        // isDone makes this run once per cooked item; PlaceItemToStation clears it for the next
        // item.
        if (itemOnStation && item.currentFoodState == meFoodItem.iStates.COOKED && !isDone)
        {
            GameObject frefObj = getObjFromStation();
            if (frefObj != null)
            {
                frefObj.transform.localPosition = new Vector3(0f, -0.23f, -0.5f);
            }
            isDone = true;
            SetCoverStatus(true);
        }
    }

    public override void TransformItem(GameObject refObj, meFoodItem fItem, Texture2D texture)
    {
        base.TransformItem(refObj, fItem, texture);

        GameObject fObj = fItem.gameObject;
        fObj.transform.localScale *= 0.7f;
        // Placed items sit at y 0.27 at 70% scale and drop to -0.23 once cooked.
        fObj.transform.localPosition = new Vector3(0f, 0.27f, 0f);
        SetCoverStatus(false);
    }

    public override void PlaceItemToStation(meFoodItem tItem, bool isNoBurn)
    {
        if (!isStationAvailable())
        {
            if (item.currentFoodState == meFoodItem.iStates.COOKED || item.currentFoodState == meFoodItem.iStates.BURENED)
            {
                if (item.currentFoodState == meFoodItem.iStates.COOKED)
                {
                    // Cooked food gets the COOKED texture stage before the combo check; burnt food
                    // keeps its current stage.
                    item.pTextureState = meFoodItem.processState.COOKED;
                }

                CheckForComboProcess(tItem);
                if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
                    meTutorialHandler.onProcessComplete();
                }
            }
        }

        if (tItem == null)
        {
            return;
        }

        isDone = false;

        base.PlaceItemToStation(tItem, isNoBurn);
    }
}
