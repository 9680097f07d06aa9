/*
 * Runs a warming station that holds one food item and shows a plate while occupied. Placing onto
 * an empty station takes the item from the container, parents it here, shows the plate, plays the
 * processing sound and counts the daily warming task. Placing onto an occupied station calls
 * CheckForComboProcess, which either returns the held item to the player's hand or combines it
 * with a cooked item on the counter; the plate is hidden whenever that call returns true. During
 * the in-game tutorial, every placement completes the tutorial step, raises the customer-appear
 * event and marks the burn tutorial finished. A game over also hides the plate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Used to handle the station line warming.
/// </summary>
public class meWarming : meStationBase {
    public GameObject plate;
    /// <summary>
    /// Initialize this instance.
    /// </summary>
    public override void Start ()
    {
        base.Start ();

        // Both the audio source and the audio data name come from the parent object.
        source = GetComponentInParent<AudioSource>();
        sudioInGame = meAudioController.Instance.getAudioData (transform.parent.gameObject.name);

    }
    
    /// <summary>
    /// Game over will destroy the waiting gameObjects on station.
    /// </summary>
    public override void OnGameOver ()
    {
        base.OnGameOver ();
        DisablePlate();
    }

    /// <summary>
    /// Applayed to place the gameObject on station.
    /// </summary>
    /// <param name="tItem">OBJ.</param>
    public override void PlaceItemToStation (meFoodItem tItem, bool isSingleProcess) 
    {
        meFoodItem obj = getItemFromStation();
        // A repeat of the same item id is ignored only while the player's hands are full; with
        // free hands it goes on to the combination check.
        if ((obj != null && tItem != null && ( obj.foodItem.itemId == tItem.foodItem.itemId)) && meContainer.isPlayerHandsFull ()) 
        {
            // no need to warm same item again
            return;
        }

        if(meGameController.controller.isInGameTutorial()){
            meTutorialHandler.onProcessComplete();
            Events.onCustomerAppear();

            meGameController.CuisineInfo.isBurnTutorialFinish = true;
        }


        // For Southern cuisine, an item whose definition needs an add-on it does not have is
        // rejected; this check comes after the tutorial notifications.
        if(meGameController.CurrentCusine == EnumCusine.Southern && tItem != null && tItem.foodItem.hasAddOn && !tItem.hasAddOn){
            return;
        }
        if (obj != null)
        {
            
            // if any combination found discrad the nemly placed item.
            if (CheckForComboProcess(tItem))
            {
                // The plate is hidden only when the check reports that the station was emptied or
                // combined.
                DisablePlate();
            }
        } 
        else 
        {


            // Power-ups are never placed onto an empty station.
            if (tItem == null || tItem.isAPowerUp()) 
            {
                return;
            }
            
            meContainer.DeactivatePlates(tItem);
            
            TransformItem(this.gameObject, tItem, null);

            EnablePlate();

            meAudioController.Instance.PlayLocationAudio(source,sudioInGame.processingClip,false);
            // The daily task is counted only here, not in the list overload.
            AssignTask.instance.checkDailyTask(DailyTaskName.useWarming,1);

        }



    }   

    public override void TransformItem (GameObject refObj, meFoodItem fItem, Texture2D texture)
    {
        base.TransformItem (refObj, fItem, texture);
        // Only for IndoChinese cuisine is warmed food shrunk to 65% in x and y.
        if(meGameController.CurrentCusine.Equals(EnumCusine.IndoChiense)){
            GameObject fobj = fItem.gameObject;
            if(fobj != null){
                fobj.transform.localScale = new Vector3(0.65f,0.65f,1);
            }
        }
    }

    /// <summary>
    /// Applayed to place the gameObject on station.
    /// </summary>
    /// <param name="tItem">OBJ.</param>
    public void PlaceItemToStation (List<meFoodItem> tItem, bool isSingleProcess) 
    {
        if(meGameController.controller.isInGameTutorial()){
            meTutorialHandler.onProcessComplete();
            Events.onCustomerAppear();
            
            meGameController.CuisineInfo.isBurnTutorialFinish = true;
        }

        // The tutorial notifications above fire even for a null or empty list.
        if (tItem == null || (tItem != null && tItem.Count == 0)) 
        {
            return;
        }

        for (int i = 0; i < tItem.Count; i++)
        {
            if(tItem[i].isAPowerUp()){
                continue;
            }
            // An item is eligible only when its add-on matches what its definition requires: both
            // present, or both absent; mismatches are skipped.
            if(tItem[i].foodItem.hasAddOn && tItem[i].hasAddOn || !tItem[i].foodItem.hasAddOn && !tItem[i].hasAddOn){
                if(! isStationAvailable())
                {
                    
                    // On an occupied station each eligible item tries a combination; the first
                    // success ends the loop, and a failure moves on to the next item.
                    if(CheckForComboProcess(tItem[i]))
                    {
                        DisablePlate();
                        return;
                    }
                }
                else
                {
                    
                    meContainer.DeactivatePlates(tItem[i]);
                    
                    TransformItem(this.gameObject, tItem[i], null);
                    
                    EnablePlate();

                    meAudioController.Instance.PlayLocationAudio(source,sudioInGame.processingClip,false);

                    // An empty station takes only the first eligible item.
                    return;
                }
            }
        }


    } 

    private void EnablePlate()
    {
        plate.SetActive(true);
    }

    private void DisablePlate()
    {
        plate.SetActive(false);
    }
    
    //---------------------------------------
    // Will be over ride each child class.
    
    protected  bool CheckForComboProcess (meFoodItem tItem)
    {
        
        // Without a cooked item on the counter, isCombining is false and control falls to
        // returning the held item to the player's hand.
        if (container.getCookedItem () != null) 
        {
            meFoodItem obj = getItemFromStation();
            // Burned food on the station or the counter is never combined; it goes to a free hand,
            // otherwise it stays and false is returned.
            if(obj.currentFoodState == meFoodItem.iStates.BURENED
               ||container.getCookedItem().currentFoodState == meFoodItem.iStates.BURENED ){
                if(!meContainer.isPlayerHandsFull()){
                    TransformItem(container.getPlayerHand());
                    itemOnStation = false;
                    item = null;
                    return true;
                }else{
                    return false;
                }
            }


            List<meFoodItem> cookedItemsOnCounter = container.getCookedItems();

          
            // isCombining and combinedObj are fields that are set here and read below.
            isCombining = meCustomerGenerator.CGenerator.isCombinationAvailable (obj , cookedItemsOnCounter);

            if (isCombining)
            {
                // The combo ID is read after isCombinationAvailable, which picks the match this ID
                // refers to.
                combinedObj = container.CombineDishes(LevelConfigure.getInstance.getComboItem(meCustomerGenerator.CGenerator.getComboID()));
            }
        }
        else
        {
            isCombining = false;
        }
        
        if (!isCombining)
        {
            if(!meContainer.isPlayerHandsFull ())
            {
                TransformItem(container.getPlayerHand());
                itemOnStation = false;
                item = null;
                return true;
            }
        } 
        else 
        {
            // transform request to container.
            GameObject matchedObj = container.getCookedItemHand (meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId);
            // The matching counter item is moved onto the combined object with the combo image;
            // then the station food and the counter model are destroyed.
            TransformItem (combinedObj, matchedObj, meCustomerGenerator.CGenerator.getComboImage ());
            
            // destroy my obj
            DestroyStationFood ();
            
            // destory container obj.
            GameObject moddel = container.getCookedItemByID (meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId).gameObject;
            DestroyAnyObject (moddel);
     
            // clean station items.
            itemOnStation = false;
            
            return true;
        }
        // Reached when there is no combination and the player's hands are full, so the item stays
        // on the station.
        return false;
    }
    //---------------------------------------
}
