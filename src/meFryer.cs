/*
 * Frying station that shows a pan object while food is on it. Placing a not-yet-cooked item on a
 * free station activates the pan and hands the item to the base placement. The pan is hidden when
 * the item burns, when a combo check succeeds on finished food, or at game over. Station values
 * come from the parent meFryingStation in Start, and the Effects child found there is toggled with
 * enabledStation for the Northen cuisine.
 */
using UnityEngine;

public class meFryer : meStationBase
{
    public GameObject panObj;
    private Transform effects;

    public override void Start()
    {
        base.Start();
        stationValues = GetComponentInParent<meFryingStation>().defaultValue;
        progress = GetComponentInChildren<UIKitchenItemProgress>();
        sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
        FindEffects();
    }

    private void FindEffects()
    {
        effects = transform.Find("Effects");
    }

    // turn on the effects based on the cuisine
    public override void ApplyStationEffects()
    {
        // Other cuisines leave the Effects child untouched; this relies on a child named Effects
        // having been found in Start.
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            if (enabledStation) effects.gameObject.SetActive(true);
            else effects.gameObject.SetActive(false);
        }
    }

    public override void Update()
    {
        // Runs the base cooking process each frame, then hides the pan once the item on it burns.
        FoodProcess();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnGameOver()
    {
        base.OnGameOver();
        DeActivatePanObj();
    }

    private void FoodProcess()
    {
        base.FoodProcess();
        if (itemOnStation && item.currentFoodState == meFoodItem.iStates.BURENED)
        {
            DeActivatePanObj();
        }
    }

    public void SetItemtoChop(meFoodItem iTem)
    {
        item = iTem;
    }

    /// <summary>
    /// Detaches the station's current object and moves it under refObj at local (0, 0, -0.5); logs
    /// when the station has no object.
    /// </summary>
    public override void TransformItem(GameObject refObj)
    {
        if (refObj == null)
        {
            return;
        }

        GameObject fObj = getObjFromStation();
        if (fObj != null && refObj != null)
        {
            fObj.transform.parent = null;
            fObj.transform.parent = refObj.transform;
            fObj.transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        else
        {
            Debug.Log("obj null");
        }
    }

    public override void TransformItem(GameObject refObj, meFoodItem fItem, Texture2D texture)
    {
        base.TransformItem(refObj, fItem, texture);

        GameObject fObj = fItem.gameObject;
        // Shrinks the placed item to 80% and sets it at z -4 within the station.
        fObj.transform.localScale *= 0.8f;
        fObj.transform.localPosition = new Vector3(0f, 0f, -4f);
    }

    /// <summary>
    /// If the station holds COOKED or BURENED food, this first tries a combo collection with tItem
    /// and hides the pan on success. Then a non-null tItem is placed only if the station is now
    /// free and the item is not already COOKED.
    /// </summary>
    public override void PlaceItemToStation(meFoodItem tItem, bool isSingleProcess)
    {
        if (!isStationAvailable())
        {
            if (item.currentFoodState == meFoodItem.iStates.COOKED || item.currentFoodState == meFoodItem.iStates.BURENED)
            {
                if (container == null)
                {
                    container = meContainer.Contain;
                }

                if (CheckForComboProcess(tItem))
                {
                    DeActivatePanObj();
                }

                if(meGameController.controller.isInGameTutorial()){
                    meTutorialHandler.onProcessComplete();
                }
            }
        }

        if (tItem == null)
        {
            return;
        }

        if(isStationAvailable() && tItem.currentFoodState != meFoodItem.iStates.COOKED){
            ActivatePanObj();
            base.PlaceItemToStation(tItem, isSingleProcess);
        }
    }

    private void ActivatePanObj()
    {
        panObj.SetActive(true);
    }

    private void DeActivatePanObj()
    {
        panObj.SetActive(false);
    }
}
