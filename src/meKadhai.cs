/*
 * Kadhai frying station that accepts arrays of items. It shows its pan while food is placed and
 * hides it when the item burns, when finished food is collected through a successful combo check,
 * or at game over. Before collection, cooked or burnt food gets the matching texture stage (COOKED
 * or BURN), judged from the single item first and otherwise from the first of multipleItems.
 * Station values and the Effects child are read in Start, and the effects follow enabledStation
 * only for the Northen cuisine.
 */
using UnityEngine;

public class meKadhai : meStationBase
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
        if (meGameController.CurrentCusine == EnumCusine.Northen)
        {
            // Requires the Effects child found in Start; other cuisines leave it as it is.
            if (enabledStation) effects.gameObject.SetActive(true);
            else effects.gameObject.SetActive(false);
        }
    }

    public override void Update()
    {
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

        // Hides the pan as soon as the item on the station burns, after the base process has run
        // for this frame.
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
    /// Detaches each given item and moves it under this station at local z -2.5; this overload
    /// changes neither scale nor texture.
    /// </summary>
    public override void TransformItem(meFoodItem[] fItem)
    {
        foreach(meFoodItem fitem in fItem)
        {
            GameObject fObj = fitem.gameObject;

            if (fObj != null)
            {
                fObj.transform.parent = null;
                fObj.transform.parent = gameObject.transform;
                fObj.transform.localPosition = new Vector3(0f, 0f, -2.5f);
            }
        }
        
    }

    public override void TransformItem(GameObject refObj, meFoodItem fItem, Texture2D texture)
    {
        base.TransformItem(refObj, fItem, texture);

        GameObject fObj = fItem.gameObject;
        // Shrinks the item to 80% of its current scale and places it at z -3.2 within the station.
        fObj.transform.localScale *= 0.8f;
        fObj.transform.localPosition = new Vector3(0f, 0f, -3.2f);
    }

    /// <summary>
    /// Maps each item's cooking state to its texture stage, COOKED to COOKED and BURENED to BURN;
    /// any other state is left unchanged.
    /// </summary>
    private void SetItemStatus(meFoodItem[] fItems)
    {
        for(int i = 0; i < fItems.Length;i++)
        {
            if (fItems[i].currentFoodState == meFoodItem.iStates.COOKED)
            {
                fItems[i].pTextureState = meFoodItem.processState.COOKED;
            }

            if (fItems[i].currentFoodState == meFoodItem.iStates.BURENED)
            {
                fItems[i].pTextureState = meFoodItem.processState.BURN;
            }
        }
    }

    /// <summary>
    /// Reads the state from the station's item but writes the stage to the argument;
    /// PlaceItemToStation passes item, so both are the same object.
    /// </summary>
    private void SetItemStatus(meFoodItem fItems)
    {
        if (item.currentFoodState == meFoodItem.iStates.COOKED)
        {
            fItems.pTextureState = meFoodItem.processState.COOKED;
        }

        if (item.currentFoodState == meFoodItem.iStates.BURENED)
        {
            fItems.pTextureState = meFoodItem.processState.BURN;
        }
    }

    /// <summary>
    /// Collection runs first while the station is occupied. After it, any non-null tItem is passed
    /// to the base placement with the pan shown; unlike meFryer, there is no availability or cooked
    /// check here.
    /// </summary>
    public override void PlaceItemToStation(meFoodItem[] tItem)
    {
        if (!isStationAvailable())
        {
            if (item != null && (item.currentFoodState == meFoodItem.iStates.COOKED || item.currentFoodState == meFoodItem.iStates.BURENED))
            {
                SetItemStatus(item);

                if (CheckForComboProcess(tItem, true))
                {
                    DeActivatePanObj();
                }

                if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
                    meTutorialHandler.onProcessComplete();
                }
            }
            else if (multipleItems != null)
            {
                // Only the first entry of multipleItems decides whether the whole group counts as
                // finished.
                if (multipleItems[0].currentFoodState == meFoodItem.iStates.COOKED || multipleItems[0].currentFoodState == meFoodItem.iStates.BURENED)
                {
                    SetItemStatus(multipleItems);

                    if (CheckForComboProcess(tItem, true))
                    {
                        DeActivatePanObj();
                    }

                    if(meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial){
                        meTutorialHandler.onProcessComplete();
                    }
                }
            }
        }

        if (tItem == null)
        {
            return;
        }

        // The pan is shown before base placement, whether or not the base ends up accepting the
        // items.
        ActivatePanObj();
        base.PlaceItemToStation(tItem);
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
