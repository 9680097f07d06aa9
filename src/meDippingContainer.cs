/*
 * Storage pot for the dipping station. CheckItemForCombo asks the customer generator whether this
 * pot's item and the cooked items on hand form a combo. On a match it builds the combined dish,
 * moves it onto the hand holding the matching cooked item and destroys both ingredients.
 */
using UnityEngine;
using System.Collections.Generic;

public class meDippingContainer : meContainerBase
{
    public virtual void TransformItem(GameObject combinedObj, GameObject refObj, Texture2D image)
    {
        GameObject obj = combinedObj;
        if (obj != null && refObj != null)
        {
            obj.transform.parent = null;
            if (image != null)
            {
                Sprite icon = LevelConfigure.getInstance.getSpriteFromTexture(image);
                obj.GetComponent<SpriteRenderer>().sprite = icon;
            }            
            obj.transform.parent = refObj.transform;

            // Fixed local offset and scale put the dish at the parent's origin at 80% size,
            // whatever its earlier transform.
            obj.transform.localPosition = new Vector3(0f, 0f, -0.5f);
           
            obj.transform.localScale = new Vector3(0.8f, 0.8f, 1f);

        }
    }

    public bool CheckItemForCombo()
    {
       bool comboAvailable=false;
        List<meFoodItem> cElements = meContainer.Contain.getCookedItems();
        // This call sets the combo id, combo image and matchingWithItem that the following lines
        // read from the generator, so it must come first.
        comboAvailable = meCustomerGenerator.CGenerator.isCombinationAvailable(getItem(), cElements);
        if (comboAvailable)
        {
            #region Combines the FoodItem with Combo System
            GameObject combinedDish = meContainer.Contain.CombineDishes(LevelConfigure.getInstance.getComboItem(meCustomerGenerator.CGenerator.getComboID()));
            GameObject cookedDishHand = meContainer.Contain.getCookedItemHand(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId);
            TransformItem(combinedDish, cookedDishHand, meCustomerGenerator.CGenerator.getComboImage());
            
            #endregion
            // Both ingredients go away: this pot's station objects and the matched cooked item,
            // which is destroyed immediately.
            DestroyStationObjects();
            GameObject co=meContainer.Contain.getCookedItemByID(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId).gameObject;
            Object.DestroyImmediate(co);

            if (meGameController.controller.isInGameTutorial())
                meTutorialHandler.onProcessComplete();
        }
        return comboAvailable;
    }
}
