/*
 * Runs a kitchen station's timed cooking. Food items are reparented under the station, and a timer
 * taken from Time.time moves them from COOKING to COOKED and, once the burning window has passed,
 * to BURENED. ItemPhase reacts once to each phase change by swapping sprites, toggling the cover
 * and playing sounds. There are two parallel tracks: one item (item, itemOnStation) or a group
 * (multipleItems, isMultipleItemOnStation), and both share currentTime, isCooked, isBurnt and
 * itemPhase. On pickup, CheckForComboProcess either merges the station food with a cooked item
 * from the container, hands it to the player, or swaps it with the held item and drops the old one
 * under another object. stationValues must be set through SetInitValues before FoodProcess or
 * NoBurnProcess runs, because both read processTime and burningTime from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Base MonoBehaviour for cooking stations. Start, Update, OnEnable, OnDisable, the placement
/// methods and the TransformItem overloads are virtual so that derived stations can replace them.
/// Update is empty here, so the timers only advance when FoodProcess or NoBurnProcess is called.
/// </summary>
public class meStationBase : MonoBehaviour
{
    /// <summary>
    /// The single item being timed. Placement and swap methods set it, and pickup, combination and
    /// game over clear it. SetItemImage(refObj, image) copies its foodItem, so it must be assigned
    /// before that call.
    /// </summary>
    public meFoodItem item;

    /// <summary>
    /// The group being timed together. FoodProcess and ItemPhase treat multipleItems[0] as the
    /// state of the whole group, and only the burn and done steps touch every element. Placement
    /// stores the caller's array itself, not a new one.
    /// </summary>
    public meFoodItem[] multipleItems;

    /// <summary>
    /// Timing values. A station becomes COOKED processTime seconds after placement and BURENED a
    /// further burningTime seconds later. BoostProcessing replaces this with a fresh copy and
    /// ChangeForTutorial edits it in place.
    /// </summary>
    protected Upgrades stationValues;

    /// <summary>
    /// Progress bar UI, started on placement and stopped on pickup. OnGameOver is the only place in
    /// this class that checks it for null before use.
    /// </summary>
    protected UIKitchenItemProgress progress;

    /// <summary>
    /// Container singleton cached in Start. CheckItemForCombo reads meContainer.Contain directly
    /// instead of this field.
    /// </summary>
    protected meContainer container;

    /// <summary>
    /// The last game object whose sprite a SetItemImage overload changed.
    /// </summary>
    protected GameObject objOnThis;

    /// <summary>
    /// Dish returned by container.CombineDishes when CheckForComboProcess finds a combination; the
    /// combining branch then moves it into the player's hand.
    /// </summary>
    protected GameObject combinedObj;

    //cover object
    protected GameObject coverObj;

    //cover object open
    public GameObject coverOpen;

    //cover object close
    public GameObject coverClosed;

    /// <summary>
    /// Start overwrites this with the AudioSource on the same GameObject, so any value assigned in
    /// the inspector is replaced.
    /// </summary>
    public AudioSource source;

    /// <summary>
    /// Holds the processing and post-processing clips. When it is null, placement and completion
    /// play no station-specific sound.
    /// </summary>
    public AudioInGame sudioInGame;

    /// <summary>
    /// True while a single item is being timed. FoodProcess checks this flag before
    /// isMultipleItemOnStation, so if both are set only the single-item branch runs.
    /// </summary>
    protected bool itemOnStation;

    /// <summary>
    /// Compared against each item's processIds in isValidItemForStation and passed to ProcessDone
    /// and getTextureForThisProcess. Start replaces the inspector value with the one from a parent
    /// meKitchenItems.
    /// </summary>
    public int processID;

    /// <summary>
    /// Time.time at placement, used as the start of both deadlines. While paused, each frame adds
    /// Time.deltaTime so the paused time is not counted. For example, placed at 10 s with
    /// processTime 5 and burningTime 3, the item cooks at 15 and burns at 18; a 2 s pause moves
    /// these to 17 and 20.
    /// </summary>
    protected float currentTime;

    /// <summary>
    /// Lock state passed to SetLocks. When it is false, SetCoverStatus leaves both cover objects
    /// untouched.
    /// </summary>
    public bool enabledStation;

    /// <summary>
    /// Result of the last combination check in CheckForComboProcess. CheckItemForCombo declares its
    /// own local of the same name and does not change this field.
    /// </summary>
    protected bool isCombining;

    /// <summary>
    /// Guards the one-time done step in FoodProcess and NoBurnProcess. Every accepted placement
    /// resets it to false.
    /// </summary>
    protected bool isCooked;

    /// <summary>
    /// Guards the one-time burn effect. The tutorial path also sets it to true so that burning
    /// never starts.
    /// </summary>
    protected bool isBurnt;

    protected bool isMultipleItemOnStation;

    /// <summary>
    /// Set to true by PlaceItemToProcessor(List) when it starts the timer.
    /// </summary>
    [HideInInspector]
    public bool isBusy = false;

    [HideInInspector]
    public bool isDone = false;

    /// <summary>
    /// Last phase that ItemPhase acted on. Because ItemPhase compares against it, its effects run
    /// only when the phase changes. OnGameOver resets it to NONE so the next item's first phase
    /// triggers again.
    /// </summary>
    [HideInInspector]
    public meFoodItem.iStates itemPhase;


    //all the cooking processes handled here

    public virtual void Start()
    {
        // The container, the lock state and the cover lookup are all set up here, before any
        // placement can use them.
        container = meContainer.Contain;
        // Uses the inspector value of enabledStation. SetInitValues later calls SetLocks again
        // with the value it is given.
        meSectionGeomatry.geomatry.kitchenController.SetLocks(gameObject, coverOpen, enabledStation);
        coverObj = getCoverObject();
        // Unity's GetComponentInParent also checks this GameObject itself. When a meKitchenItems
        // is found, its processID overrides the station's own value.
        if (GetComponentInParent<meKitchenItems>())
        {
            processID = (GetComponentInParent<meKitchenItems>()).processID;
        }
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Reports only the single-item track, so it returns false while a group is cooking.
    /// </summary>
    public bool isStationHasItem()
    {
        return itemOnStation;
    }

    public virtual void Update()
    {

    }

    //when game is over disable station event
    public virtual void OnDisable()
    {
        // Paired with the subscription in OnEnable so that a disabled or destroyed station stops
        // receiving game-over callbacks.
        Events.onGameOver -= OnGameOver;
    }

    //when game is started enable station event
    public virtual void OnEnable()
    {
        // Runs on every enable, so the handler is attached each time the component becomes active
        // again.
        Events.onGameOver += OnGameOver;
    }

    //when game is over
    public virtual void OnGameOver()
    {
        //reset station and any food items on it
        SetCover(false);
        // Resetting to NONE ensures the first phase of the next item differs from itemPhase and is
        // handled by ItemPhase.
        itemPhase = meFoodItem.iStates.NONE;
        // Destroys every meFoodItem under the station at once with DestroyImmediate, then clears
        // both the single and group tracks.
        DestroyStationFood();
        itemOnStation = false;
        item = null;
        multipleItems = null;
        isMultipleItemOnStation = false;
        if (progress != null)
        {
            progress.StopProgressBar();
        }
    }

    //assign init station value
    public void SetInitValues(bool enabled, Upgrades upgradeValue)
    {
        // Stores the upgrade values used by the timers, refreshes the lock visuals and then runs
        // the ApplyStationEffects hook so a derived station can adjust them.
        stationValues = upgradeValue;
        enabledStation = enabled;
        meSectionGeomatry.geomatry.kitchenController.SetLocks(gameObject, coverOpen, enabledStation);
        ApplyStationEffects();
    }

    //assign init station value
    //if station is enabled or not and locked or not
    public virtual void SetInitValues(bool enable)
    {
        // This sets MonoBehaviour.enabled, not enabledStation. Disabling the component stops Unity
        // callbacks such as Update and triggers OnDisable, which unsubscribes from onGameOver.
        enabled = enable;
        meSectionGeomatry.geomatry.kitchenController.SetLocks(gameObject, coverOpen, enable);
    }

    //station effect based on station indentity
    public virtual void ApplyStationEffects()
    {

    }

    //running the processess
    //timed based process
    public virtual void FoodProcess()
    {
        //if there is items inside the station 
        if (itemOnStation)
        {
            // During a pause or the trash tutorial, currentTime moves forward by the frame time.
            // The gap to Time.time stays the same, so neither deadline gets closer.
            if (meGameController.controller.gameState == meGameController.GameState.Pause || UIRoot.root.tutorial.isTrashTutorial)
            {
                currentTime += Time.deltaTime;
            }
            else
            //check if current process has done
            {
                // Cooked deadline. With currentTime 10 and processTime 5, this becomes true from
                // Time.time 15 onward.
                if (currentTime + stationValues.processTime <= Time.time)
                {
                    if (!isCooked)
                    {
                        // The state changes here, and ItemPhase at the end of this method then
                        // swaps the sprite and removes the cover.
                        item.currentFoodState = meFoodItem.iStates.COOKED;
                        item.pTextureState = meFoodItem.processState.COOKED;
                        item.ProcessDone(processID);
                        // For the Coastal cuisine with processID 4 or 5, the FoodReady effect is
                        // skipped; the post-processing clip below still plays.
                        if (meGameController.CurrentCusine == EnumCusine.Coastal && (processID == 4 || processID == 5))
                        {
                            //hold sound
                        }
                        else
                        {
                            PlayFoodReady();
                        }
                        isCooked = true;
                        if (sudioInGame != null)
                            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, true);
                        // In a tutorial that forbids burning, isBurnt is set so the burn block
                        // never fires, and the early return skips ItemPhase for this frame. On the
                        // next frame isCooked is already true, so the done step is skipped and
                        // ItemPhase(COOKED) runs.
                        if (meGameController.controller.isInGameTutorial() && !meGameController.controller.tutorialAllowBurning)
                        {
                            progress.AnimateNoBurnTutorial();
                            isBurnt = true;
                            meTutorialHandler.onTutorialStationProcessed.Invoke();
                            return;
                        }
                    }
                }
                else
                {
                    // This is written every frame before the deadline, but ItemPhase acts only on
                    // the first frame because it compares against itemPhase.
                    item.currentFoodState = meFoodItem.iStates.COOKING;
                }
            }
            //apply burning logic only during ingame
            if (meGameController.controller.gameState == meGameController.GameState.InGame || meGameController.controller.gameState == meGameController.GameState.TutorialIngame)
            {
                // Burn deadline, checked only in InGame or TutorialIngame. With currentTime 10,
                // processTime 5 and burningTime 3, it fires from 18 onward. While the no-burn
                // power-up is active, isBurnt stays false, so the item can still burn if the
                // power-up ends while it is on the station.
                if (currentTime + stationValues.processTime + stationValues.burningTime <= Time.time)
                {
                    if (!mePowerUpController.getInstance.isNoBurn)
                    {
                        if (!isBurnt)
                        {
                            item.currentFoodState = meFoodItem.iStates.BURENED;
                            item.pTextureState = meFoodItem.processState.BURN;
                            // The effect sits 0.4 units below the station at z -2. Its returned
                            // object must carry a SkeletonAnimation for the Burnt animation to be
                            // set.
                            Vector3 pos = new Vector3(transform.position.x, transform.position.y - 0.4f, -2f);
                            GameObject spine = meVFXController.PlayEffects("BurntFood", pos);
                            spine.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(
                                0, "Burnt", false);
                            isBurnt = true;
                        }
                    }
                }
            }

            // Called every frame with the current state. The change check inside ItemPhase keeps
            // repeated calls from doing anything.
            ItemPhase(item.currentFoodState);
        }
        else if (isMultipleItemOnStation)
        {
            // Group branch. It uses the same pause handling and deadlines as the single branch,
            // but keeps the state on multipleItems[0].
            if (meGameController.controller.gameState == meGameController.GameState.Pause || UIRoot.root.tutorial.isTrashTutorial)
            {
                currentTime += Time.deltaTime;
            }
            else
            //check if current process has done
            {
                if (currentTime + stationValues.processTime <= Time.time)
                {
                    if (!isCooked)
                    {
                        // Sprites were hidden while cooking, so every item is made visible again
                        // here, marked COOKED and told its process is done.
                        foreach (var mitem in multipleItems)
                        {
                            mitem.GetComponent<SpriteRenderer>().enabled = true;
                            mitem.currentFoodState = meFoodItem.iStates.COOKED;
                            mitem.pTextureState = meFoodItem.processState.COOKED;
                            mitem.ProcessDone(processID);
                        }
                        // Groups always get the FoodReady effect; the Coastal exception applies
                        // only to single items.
                        Vector3 pos = new Vector3(transform.position.x, transform.position.y - 0.2f, -2f);
                        meVFXController.PlayEffects("FoodReady", pos);
                        isCooked = true;
                        if (sudioInGame != null)
                            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, true);
                        // Unlike the single branch, this tutorial stop also requires the no-burn
                        // power-up to be off.
                        if (meGameController.controller.isInGameTutorial() && !meGameController.controller.tutorialAllowBurning && !mePowerUpController.getInstance.isNoBurn)
                        {
                            progress.AnimateNoBurnTutorial();
                            isBurnt = true;
                            meTutorialHandler.onTutorialStationProcessed.Invoke();
                            return;
                        }
                    }
                }
                else
                {
                    // Only multipleItems[0] carries COOKING. The first frame it is not yet
                    // COOKING, every sprite in the group is hidden once, and later frames skip the
                    // loop.
                    if (multipleItems != null && multipleItems.Length > 0)
                    {
                        if (multipleItems[0].currentFoodState != meFoodItem.iStates.COOKING)
                        {
                            foreach (var mitem in multipleItems)
                            {
                                //hide the sprite till its ready
                                mitem.GetComponent<SpriteRenderer>().enabled = false;
                            }
                        }
                        multipleItems[0].currentFoodState = meFoodItem.iStates.COOKING;
                    }
                }
            }
            //apply burning logic only during ingame
            if (meGameController.controller.gameState == meGameController.GameState.InGame || meGameController.controller.gameState == meGameController.GameState.TutorialIngame)
            {
                // Same burn deadline as the single branch. Every group item is set to BURENED so
                // that whichever one is picked up reports the burnt state.
                if (currentTime + stationValues.processTime + stationValues.burningTime <= Time.time)
                {
                    if (!mePowerUpController.getInstance.isNoBurn)
                    {
                        if (!isBurnt)
                        {
                            if (multipleItems != null && multipleItems.Length > 0)
                            {
                                foreach (var mitem in multipleItems)
                                {
                                    mitem.currentFoodState = meFoodItem.iStates.BURENED;
                                    mitem.pTextureState = meFoodItem.processState.BURN;
                                }
                            }
                            // The group burn effect uses z -4 instead of the -2 used for single
                            // items.
                            Vector3 pos = new Vector3(transform.position.x, transform.position.y - 0.4f, -4f);
                            GameObject spine = meVFXController.PlayEffects("BurntFood", pos);
                            spine.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(
                                0, "Burnt", false);
                            isBurnt = true;
                        }
                    }
                }
            }
            if (multipleItems != null && multipleItems.Length > 0)
            {
                // The group's phase is read from its first item only.
                ItemPhase(multipleItems[0].currentFoodState, true);
            }
        }
    }

    private void PlayFoodReady()
    {
        // Places the FoodReady effect 0.2 units below the station, above the 0.4 offset used by
        // the burn effect.
        Vector3 pos = new Vector3(transform.position.x, transform.position.y - 0.2f, -2f);
        meVFXController.PlayEffects("FoodReady", pos);
    }

    //simple timer based process
    //no burning 
    public virtual void NoBurnProcess()
    {
        // A timer with no burn stage: once COOKED, the item stays that way until it is picked up.
        // Only a pause freezes this timer, not the trash tutorial, and only the single-item track
        // is handled.
        if (item == null)
        {
            return;
        }
        if (itemOnStation)
        {
            //in progress
            if (meGameController.controller.gameState == meGameController.GameState.Pause)
            {
                currentTime += Time.deltaTime;
            }
            else
            //check if current process has done
            {
                // Same cooked deadline and done step as FoodProcess, including the Coastal effect
                // exception and the tutorial early return.
                if (currentTime + stationValues.processTime <= Time.time)
                {
                    if (!isCooked)
                    {
                        item.currentFoodState = meFoodItem.iStates.COOKED;
                        item.pTextureState = meFoodItem.processState.COOKED;
                        item.ProcessDone(processID);
                        if (meGameController.CurrentCusine == EnumCusine.Coastal && (processID == 4 || processID == 5))
                        {
                            //hold sound
                        }
                        else
                        {
                            PlayFoodReady();
                        }
                        isCooked = true;
                        if (sudioInGame != null)
                            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, true);
                        if (meGameController.controller.isInGameTutorial() && !meGameController.controller.tutorialAllowBurning)
                        {
                            progress.AnimateNoBurnTutorial();
                            isBurnt = true;
                            meTutorialHandler.onTutorialStationProcessed.Invoke();
                            return;
                        }
                    }
                }
                else
                {
                    if (item != null)
                    {
                        item.currentFoodState = meFoodItem.iStates.COOKING;
                    }
                }
            }
            // Reports COOKING or COOKED to ItemPhase. BURENED cannot come from this method.
            ItemPhase(item.currentFoodState);
        }
    }


    //deparent objects
    public GameObject[] deparentStationObjects()
    {
        // Detaches every meFoodItem under the station from its parent and returns their
        // GameObjects in child order. getObjFromStation(true) returns null when the station is
        // empty, so this expects at least one item.
        GameObject[] deparentObj = null;
        meFoodItem[] dependItems = getObjFromStation(true);
        deparentObj = new GameObject[dependItems.Length];
        for (int i = 0; i < dependItems.Length; i++)
        {
            dependItems[i].gameObject.transform.parent = null;
            deparentObj[i] = dependItems[i].gameObject;
        }
        return deparentObj;
    }

    //one object is dependent fetch it from station
    protected meFoodItem getDependentObjFromStation()
    {
        // Returns the first item inside whose dependentItemID is not -1, or null if there is none.
        // Like the method above, it expects the station to hold at least one item.
        meFoodItem[] itemsInside = getObjFromStation(true);
        foreach (meFoodItem item in itemsInside)
        {
            if (item.foodItem.dependentItemID != -1)
            {
                return item;
            }
        }
        return null;
    }

    //find any food item inside the station
    //to fetch the item
    public GameObject getObjFromStation()
    {
        // Unity's GetComponentInChildren searches this GameObject first and then its children,
        // skipping inactive ones. With several items present, only the first one found is
        // returned.
        if (GetCh<meFoodItem>())
        {
            return GetCh<meFoodItem>().gameObject;
        }
        return null;
    }

    //find all food items inside the station
    //to fetch all items inside
    public meFoodItem[] getObjFromStation(bool isMultiple)
    {
        // The isMultiple argument only selects this overload. It returns null rather than an empty
        // array when nothing is found, so callers that read .Length need a non-empty station.
        if (GetComponentInChildren<meFoodItem>())
        {
            return GetComponentsInChildren<meFoodItem>();
        }
        return null;
    }

    //a single food item inside the station
    //to fetch the item
    public meFoodItem getItemFromStation()
    {
        // Same lookup as the GameObject overload, but returns the meFoodItem component.
        if (GetCh<meFoodItem>())
        {
            return GetCh<meFoodItem>();
        }
        return null;
    }

    //change the sprite on station
    public void SetItemImage(GameObject refObj, Texture2D image)
    {
        // Finds the meFoodItem under refObj, gives it the station item's foodItem and sets its
        // sprite from the texture. item must already be assigned.
        objOnThis = GetCh<meFoodItem>(refObj).gameObject;
        GetC<meFoodItem>(objOnThis).foodItem = item.foodItem;
        Sprite gImage = LevelConfigure.getInstance.getSpriteFromTexture(image);
        objOnThis.GetComponent<SpriteRenderer>().sprite = gImage;
    }

    //change the sprite on station with the food item 
    public void SetItemImage(GameObject refObj, Texture2D image, meFoodItem thisItem)
    {
        // Same as the overload above, except foodItem is taken from thisItem instead of the
        // station's item.
        objOnThis = GetCh<meFoodItem>(refObj).gameObject;
        GetC<meFoodItem>(objOnThis).foodItem = thisItem.foodItem;
        Sprite gImage = LevelConfigure.getInstance.getSpriteFromTexture(image);
        objOnThis.GetComponent<SpriteRenderer>().sprite = gImage;
    }

    public void SetItemImage()
    {
        // Uses the dependent item's own dependent texture. This needs an item whose
        // dependentItemID is not -1 on the station; otherwise getDependentObjFromStation returns
        // null.
        objOnThis = getDependentObjFromStation().gameObject;
        Texture2D txtImg = objOnThis.GetComponent<meFoodItem>().foodItem.getDependentTexture2D();
        Sprite changedImg = LevelConfigure.getInstance.getSpriteFromTexture(txtImg);
        objOnThis.GetComponent<SpriteRenderer>().sprite = changedImg;
    }

    //change the sprite on station
    //only for multiple food items
    public void SetItemImage(GameObject refObj, Texture2D image, bool isMultiple)
    {
        // refObj is not read. Every item under the station gets a sprite built from the same
        // texture, with a new Sprite created for each item.
        meFoodItem[] objsOnThis = getObjFromStation(true);
        for (int i = 0; i < objsOnThis.Length; i++)
        {
            Sprite gImage = LevelConfigure.getInstance.getSpriteFromTexture(image);
            objsOnThis[i].GetComponent<SpriteRenderer>().sprite = gImage;
        }
    }

    //get the dependent object and reparent with the dish
    public virtual void TransformItem(GameObject refObj)
    {
        //slap the food
        if (refObj == null)
        {
            // Moves the first station item under refObj, 0.33 units in front of it, at unit scale.
            // A null refObj leaves everything in place.
            return;
        }
        GameObject dependentObj = getObjFromStation();
        if (dependentObj != null && refObj != null)
        {
            dependentObj.transform.parent = null;
            dependentObj.transform.parent = refObj.transform;
            dependentObj.transform.localPosition = new Vector3(0, 0, -0.33f);
            dependentObj.transform.localScale = Vector3.one;
        }
    }

    //get the dependent objects and reparent with the dish
    public virtual void TransformItem(GameObject refObj, bool isMultiple)
    {
        //slap the food
        if (refObj == null)
        {
            return;
        }
        // Moves every station item under refObj without resetting scale. getObjFromStation returns
        // null when the station is empty, so this needs at least one item.
        meFoodItem[] dependentObjs = getObjFromStation(isMultiple);
        for (int i = 0; i < dependentObjs.Length; i++)
        {
            if (dependentObjs[i] != null && refObj != null)
            {
                dependentObjs[i].transform.parent = null;
                dependentObjs[i].transform.parent = refObj.transform;
                dependentObjs[i].transform.localPosition = new Vector3(0, 0, -0.33f);
            }
        }
    }

    //get the dependent objects and food items and reparent with dish
    public virtual void TransformItem(GameObject[] stationObjects, GameObject refObj, bool isMultiple)
    {
        //slap the food
        if (refObj == null)
        {
            return;
        }
        // Moves the given objects, usually the array from deparentStationObjects, under refObj.
        // Null entries are skipped.
        for (int i = 0; i < stationObjects.Length; i++)
        {
            if (stationObjects[i] != null && refObj != null)
            {
                stationObjects[i].transform.parent = refObj.transform;
                stationObjects[i].transform.localPosition = new Vector3(0, 0, -0.33f);
            }
        }
    }

    //dump to trashbin 
    public virtual void TransformItem(GameObject[] hObj, bool isMultiple, bool isCookedAndBurn)
    {
        if (hObj == null)
        {
            return;
        }
        // The last element is treated as the new parent and every earlier one is placed under it
        // at z -0.5. With the two-element array from ReplaceItemsWithHands, the old station object
        // ends up under the object returned by container.getItemHand.
        GameObject bin = hObj[hObj.Length - 1];
        for (int i = 0; i < hObj.Length - 1; i++)
        {
            GameObject dependentObj = hObj[i];
            if (bin == null)
            {
                return;
            }
            if (dependentObj != null && bin != null)
            {
                dependentObj.transform.parent = bin.transform;
                dependentObj.transform.localPosition = new Vector3(0, 0, -0.5f);
            }
        }
    }
    //change the sprite image on station

    public virtual void TransformItem(GameObject combinedObj, GameObject refObj, Texture2D image)
    {
        // Puts the combined dish under refObj, with an optional sprite from image, at z -0.5 and
        // 0.8 scale. If either object is null, nothing happens.
        GameObject dependentObj = combinedObj;
        if (dependentObj != null && refObj != null)
        {
            dependentObj.transform.parent = null;
            if (image != null)
            {
                Sprite gImage = LevelConfigure.getInstance.getSpriteFromTexture(image);
                dependentObj.GetComponent<SpriteRenderer>().sprite = gImage;
            }
            dependentObj.transform.parent = refObj.transform;
            dependentObj.transform.localPosition = new Vector3(0, 0, -0.5f);
            dependentObj.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        }
    }

    //change the sprite on station with the food item's sprite
    public virtual void TransformItem(GameObject refObj, meFoodItem fItem, Texture2D texture)
    {
        //the "combination" dependent food item variation
        GameObject dependentObj = fItem.gameObject;
        // Used by placement with refObj set to the station and texture null, which parents the
        // item under the station without changing its sprite. A texture, when given, replaces the
        // sprite before the item is reparented.
        if (dependentObj != null)
        {
            dependentObj.transform.parent = null;
            //set image for combined item
            if (texture != null)
            {
                Sprite gImage = LevelConfigure.getInstance.getSpriteFromTexture(texture);
                dependentObj.GetComponent<SpriteRenderer>().sprite = gImage;
            }

            dependentObj.transform.parent = refObj.transform;
            dependentObj.transform.localPosition = new Vector3(0, 0, -0.5f);
            dependentObj.transform.localScale = Vector3.one;
        }
    }

    public virtual void TransformItem(meFoodItem[] fItem)
    {
        // Puts every group item under this station at the same local position with z -0.7, so the
        // group stacks in one spot.
        foreach (meFoodItem fitem in fItem)
        {
            GameObject dependentObj = fitem.gameObject;
            if (dependentObj != null)
            {
                dependentObj.transform.parent = null;
                dependentObj.transform.parent = gameObject.transform;
                dependentObj.transform.localPosition = new Vector3(0, 0, -0.7f);
            }
        }
    }

    //validate item for this station
    public bool isValidItemForStation(meItem thisItem)
    {
        // Linear scan of processIds. An empty array returns false, and the first match returns
        // true.
        if (thisItem.processIds.Length > 0)
        {
            for (int i = 0; i < thisItem.processIds.Length; i++)
            {
                if (thisItem.processIds[i] == processID)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //check for dependent process on station
    public bool CheckItemForCombo()
    {
        // Matches the station item against the container's cooked items. On a match it builds the
        // combo dish, moves it into the matching cooked item in hand with the combo image,
        // destroys the station food, and then removes the matching cooked item from the container.
        // The hand object is looked up before that cooked item is destroyed, since both lookups
        // use the same itemId.
        List<meFoodItem> cookedItems = meContainer.Contain.getCookedItems();
        bool isCombining = meCustomerGenerator.CGenerator.isCombinationAvailable(getItemFromStation(), cookedItems);

        if (isCombining)
        {
            //check the recipe and list of combination items
            GameObject comboRef = meContainer.Contain.CombineDishes(LevelConfigure.getInstance.getComboItem(meCustomerGenerator.CGenerator.getComboID()));
            //transfer the combined item to the item in hand
            GameObject ingredientInHand = meContainer.Contain.getCookedItemHand(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId);
            TransformItem(comboRef, ingredientInHand, meCustomerGenerator.CGenerator.getComboImage());
            DestroyStationObjects();
            //destroy the item from the container and the dishe from the station

            GameObject removingItem = meContainer.Contain.getCookedItemByID(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId).gameObject;
            // DestroyImmediate removes the object within this frame, so later lookups in the same
            // frame no longer find it.
            DestroyImmediate(removingItem);

            if (meGameController.controller.isInGameTutorial())
            {
                meTutorialHandler.onProcessComplete.Invoke();
            }
        }

        return isCombining;
    }

    //check if this station has dependent process
    //there is a dependent item inside the container
    protected bool CheckForComboProcess(meFoodItem tItem)
    {
        // Pickup for a single item, which must be non-null here. It returns true when the item
        // left the station, either to the hand or through a combination, and false when the hand
        // was full. It still returns false in the full-hand case even if the held item was swapped
        // in.
        if (container.getCookedItem() != null)
        {
            // If either the station item or the cooked item in the container is burnt, no
            // combination is attempted. The station item goes to a free hand, or nothing happens
            // if the hand is full.
            if (item.currentFoodState == meFoodItem.iStates.BURENED || container.getCookedItem().currentFoodState == meFoodItem.iStates.BURENED)
            {
                if (!meContainer.isPlayerHandsFull())
                {
                    TransformItem(container.getPlayerHand());
                    itemOnStation = false;
                    item = null;
                    progress.StopProgressBar();
                    return true;
                }
                return false;
            }
            List<meFoodItem> cookedItems = container.getCookedItems();
            // Sets the field and, on a match, builds the dish right away so the combining branch
            // below can move it.
            isCombining = meCustomerGenerator.CGenerator.isCombinationAvailable(item, cookedItems);
            if (isCombining)
            {
                combinedObj = container.CombineDishes(LevelConfigure.getInstance.getComboItem(meCustomerGenerator.CGenerator.getComboID()));
            }
        }
        else
        {
            // With no cooked item in the container, combining is impossible, so the code falls
            // through to the plain pickup.
            isCombining = false;
        }
        if (!isCombining)
        {
            //transform to player's hand
            if (!meContainer.isPlayerHandsFull())
            {
                // Moves the first station item into the player's hand object and clears the
                // single-item track, so FoodProcess stops timing it.
                TransformItem(container.getPlayerHand());
                itemOnStation = false;
                item = null;
                progress.StopProgressBar();
                if (meGameController.controller.isInGameTutorial())
                {
                    // Tutorial analytics for the Northen cuisine, chosen by which tutorial flag is
                    // set. The aloo case sends nothing.
                    if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isPaneerTutorial)
                    {
                        meAnalyticsManager.Instance.setScreenEvent(Screens.Level1_Tutorial_PickupFromTandoor);
                    }
                    else if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isChickenTutorial)
                    {
                        meAnalyticsManager.Instance.setScreenEvent(Screens.Level2_Tutorial_PickupFromTandoor);
                    }
                    else if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isAlooTutorial)
                    {
                    }
                }
                return true;
            }
            else
            {
                //if player's hand is full
                //dump it to the trash bin
                if (tItem != null)
                {
                    progress.StopProgressBar();
                    // Swaps the station item with the held item. A null result, when there is no
                    // hand item or the incoming item is cooked or burnt, makes the following
                    // TransformItem call return without moving anything.
                    GameObject[] hObj = ReplaceItemsWithHands(tItem);
                    TransformItem(hObj, true, true);
                }
            }
            return false;
        }
        else
        {
            //if combine found then reparent with player's hand
            GameObject refCombo = container.getCookedItemHand(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId);
            // The combined dish is placed into the hand's matching cooked item. The station food
            // and that cooked item are then destroyed immediately, and the single-item track is
            // cleared.
            TransformItem(combinedObj, refCombo, meCustomerGenerator.CGenerator.getComboImage());
            //destroy the garbage items

            DestroyStationFood();
            //destroy the item from the container and the dishe from the station
            GameObject removingItem = container.getCookedItemByID(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId).gameObject;
            DestroyAnyObject(removingItem);
            progress.StopProgressBar();
            itemOnStation = false;
            item = null;
        }
        return true;
    }

    //check if this station has dependent process
    //there is a dependent item inside the container
    protected bool CheckForComboProcess(meFoodItem[] tItem, bool isMultiple)
    {
        if (container.getCookedItem() != null)
        {
            // Same burnt rule as the single overload, but only applied when a single item is set.
            if (item != null)
            {
                if (item.currentFoodState == meFoodItem.iStates.BURENED || container.getCookedItem().currentFoodState == meFoodItem.iStates.BURENED)
                {
                    if (!meContainer.isPlayerHandsFull())
                    {
                        TransformItem(container.getPlayerHand());
                        itemOnStation = false;
                        item = null;
                        progress.StopProgressBar();
                        return true;
                    }
                    return false;
                }
            }
            List<meFoodItem> cookedItems = container.getCookedItems();
            // Reset before the search so that a true left over from an earlier call cannot carry
            // over.
            isCombining = false;
            if (multipleItems != null && multipleItems.Length > 0)
            {
                foreach (meFoodItem fItem in multipleItems)
                {
                    // Only group items with nextPID -1, or with nextPID 9 outside the IndoChiense
                    // cuisine, are tried. The first one that combines wins, and the break stops
                    // further dishes from being built.
                    if ((fItem.nextPID == -1 || (fItem.nextPID == 9 && meGameController.CurrentCusine != EnumCusine.IndoChiense )))
                    {
                        isCombining = meCustomerGenerator.CGenerator.isCombinationAvailable(fItem, cookedItems);
                        if (isCombining)
                        {
                            combinedObj = container.CombineDishes(LevelConfigure.getInstance.getComboItem(meCustomerGenerator.CGenerator.getComboID()));
                            break;
                        }
                    }
                }
            }
            else if (item != null)
            {
                isCombining = meCustomerGenerator.CGenerator.isCombinationAvailable(item, cookedItems);
                if (isCombining)
                {
                    combinedObj = container.CombineDishes(LevelConfigure.getInstance.getComboItem(meCustomerGenerator.CGenerator.getComboID()));
                }
            }
        }
        else
        {
            isCombining = false;
        }
        if (!isCombining)
        {
            //transform to player's hand
            if (!meContainer.isPlayerHandsFull())
            {
                // Moves every station item into the hand and clears the group track. The
                // single-item track is left as it is.
                TransformItem(container.getPlayerHand(), true);
                isMultipleItemOnStation = false;
                multipleItems = null;
                progress.StopProgressBar();
                return true;
            }
            else
            {
                //if player's hand is full
                //dump it to the trash bin
                if (tItem != null && tItem.Length > 0)
                {
                    // Swaps the whole station contents for the held items. The array returned has
                    // the hand object last, which TransformItem treats as the parent.
                    progress.StopProgressBar();
                    GameObject[] hObj = ReplaceItemsWithHandsMultiple(tItem);
                    TransformItem(hObj, true, true);
                }
            }
            return false;
        }
        else
        {
            //if combine found then reparent with player's hand
            GameObject refCombo = container.getCookedItemHand(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId);
            TransformItem(combinedObj, refCombo, meCustomerGenerator.CGenerator.getComboImage());
            //destroy the garbage items
            DestroyStationFood();
            //destroy the item from the container and the dishe from the station
            if (meCustomerGenerator.CGenerator.matchingWithItem.foodItem == null)
            {
                Debug.Log("food item is null");
            }
            if (container.getCookedItemByID(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId) == null)
            {
                Debug.Log("*food item is null");
            }
            Debug.Log("itemid " + meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId);
            // The removal uses the same itemId that was used to find refCombo above, so the cooked
            // item is only destroyed after the dish has been moved into it.
            GameObject removingItem = container.getCookedItemByID(meCustomerGenerator.CGenerator.matchingWithItem.foodItem.itemId).gameObject;
            DestroyAnyObject(removingItem);
            progress.StopProgressBar();
            itemOnStation = false;
            isMultipleItemOnStation = false;
            item = null;
            // Both tracks are cleared, because a combination can start from either the single item
            // or the group.
            multipleItems = null;
        }
        return true;
    }

    //place the food item to station
    public virtual void PlaceItemToProcessor(meFoodItem tItem)
    {
        meFoodItem dependentItem = null;
        // Burnt items are refused entirely. For any other state, the incoming item's current
        // parent, such as the holder it was carried in, is deactivated before the item moves under
        // the station.
        if (tItem.currentFoodState != meFoodItem.iStates.BURENED)
        {
            if (tItem.transform.parent != null)
            {
                tItem.transform.parent.gameObject.SetActive(false);
            }
            TransformItem(gameObject, tItem, null);


            meTutorialHandler.onTutorialItemPlaced.Invoke();

            //check for dependent process
            if (tItem.foodItem.dependentItemID != -1)
            {
                // Only an item with a dependentItemID other than -1 becomes the tracked item; a
                // base item is placed without being assigned.
                item = tItem;
                dependentItem = tItem;
            }

            meFoodItem[] itemsInside = getObjFromStation(true);
            // The timer starts only when exactly two items are inside. For example, dropping the
            // dependent item first leaves one item and nothing starts. Dropping the base item next
            // makes two, which starts the timer, destroys the base item and shows the dependent
            // item's dependent texture.
            if (itemsInside.Length == 2)
            {
                SetCoverStatus(false);
                itemOnStation = true;
                currentTime = Time.time;
                if (!meGameController.controller.isTrashTutorialRunning())
                {
                    // Only processTime is passed to the bar, so it shows no burning stage.
                    progress.ActivateProgressBar(stationValues.processTime);
                }
                // Destroy takes effect at the end of the frame. SetItemImage right after still
                // works because it only looks for an item whose dependentItemID is not -1.
                DestroyUnusedFromStation(itemsInside);
                SetItemImage();
            }
            // The flags are reset on every accepted placement, even when the timer did not start.
            isCooked = false;
            isBurnt = false;
            if (sudioInGame != null)
                meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, true);
        }
    }

    //place the food item to station
    public virtual void PlaceItemToProcessor(List<meFoodItem> tItem)
    {
        meFoodItem dependentItem = null;
        // Returns without placing anything when the station holds items and every item on the
        // station and in the list has dependentItemID -1.
        if (stationAndHandHasDependent(tItem))
        {
            return;
        }
        foreach (meFoodItem fitem in tItem)
        {
            // Burnt items in the list are skipped and stay where they were. Every other item is
            // moved under the station.
            if (fitem.currentFoodState != meFoodItem.iStates.BURENED)
            {
                if (fitem.transform.parent != null)
                {
                    fitem.transform.parent.gameObject.SetActive(false);
                }
                TransformItem(gameObject, fitem, null);
            }
        }

        meTutorialHandler.onTutorialItemPlaced.Invoke();

        meFoodItem[] itemsInside = getObjFromStation(true);
        // Combining starts only with at least two items inside, when they are not all dependent
        // items.
        if (itemsInside != null && itemsInside.Length >= 2 && !itemInsideIsOnlyDependent())
        {
            // Keeps the item that depends on a base item, destroys the rest and makes the kept one
            // the tracked item.
            dependentItem = AssignCombinationToStation();
            item = dependentItem;
            //remove any items that destroy after combining
            //then place the the combining items to station
            //progress bar will be the just after this process
            SetCoverStatus(false);
            itemOnStation = true;
            currentTime = Time.time;
            isBusy = true;
            if (!meGameController.controller.isTrashTutorialRunning())
            {
                progress.ActivateProgressBar(stationValues.processTime);
            }
            if (item != null)
            {
                // The kept item is hidden until ItemPhase shows it again on COOKED.
                item.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
            // Also destroys any base items that AssignCombinationToStation left behind. Both
            // destroys are deferred to the end of the frame.
            DestroyUnusedFromStation(itemsInside);
            SetItemImage();
        }
        isCooked = false;
        isBurnt = false;
        if (sudioInGame != null)
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, true);
    }

    //check if a dependent exist in the station
    protected bool itemInsideIsOnlyDependent()
    {
        // True only when the station holds at least one item and every one of them has a
        // dependentItemID other than -1. The first -1 returns false, and an empty station also
        // returns false.
        meFoodItem[] itemsInside = getObjFromStation(true);
        bool dependentExist = false;
        if (itemsInside == null)
        {
            return false;
        }

        foreach (meFoodItem fItem in itemsInside)
        {
            if (fItem.foodItem.dependentItemID != -1)
            {
                dependentExist = true;
            }
            else
            {
                return false;
            }
        }
        return dependentExist;
    }

    //check if a dependent exist in either the station or hand
    protected bool stationAndHandHasDependent(List<meFoodItem> tItem)
    {
        // True only when the station holds at least one item and every item on the station and in
        // tItem has dependentItemID -1. Any item with another value returns false at once, and a
        // null list or empty station returns false.
        meFoodItem[] itemsInside = getObjFromStation(true);
        bool dependentExist = false;
        if (itemsInside == null || tItem == null)
        {
            return false;
        }
        foreach (meFoodItem fItem in itemsInside)
        {
            if (fItem.foodItem.dependentItemID == -1)
            {
                dependentExist = true;
            }
            else
            {
                return false;
            }
        }
        foreach (meFoodItem fItem in tItem)
        {
            if (fItem.foodItem.dependentItemID == -1)
            {
                dependentExist = true;
            }
            else
            {
                return false;
            }
        }
        return dependentExist;
    }


    //once the station has dependent
    //assign it to item(s) which has the item
    private meFoodItem AssignCombinationToStation()
    {
        // Takes the itemId of the last base item (dependentItemID -1), keeps every item whose
        // dependentItemID equals that id, and destroys the rest, including the base item. For
        // example, with a base item of itemId 7 and a second item with dependentItemID 7, the
        // second is returned and the base is destroyed. If no base item exists, dependentID stays
        // 0 and only items depending on 0 are kept.
        meFoodItem[] itemsInside = getObjFromStation(true);
        meFoodItem dependentItem = null;
        int dependentID = 0;
        foreach (meFoodItem fItem in itemsInside)
        {
            if (fItem.foodItem.dependentItemID == -1)
            {
                dependentID = fItem.foodItem.itemId;
            }
        }
        for (int i = 0; i < itemsInside.Length; i++)
        {
            if (dependentID == itemsInside[i].foodItem.dependentItemID)
            {
                dependentItem = itemsInside[i];
            }
            else
            {
                Destroy(itemsInside[i].gameObject);
            }
        }
        return dependentItem;
    }

    //destroy any unused items from the station
    private void DestroyUnusedFromStation(meFoodItem[] itemsInside)
    {
        // Destroys the base items, those with dependentItemID -1, and leaves the dependent ones.
        // Destruction happens at the end of the frame.
        foreach (meFoodItem fItem in itemsInside)
        {
            if (fItem.foodItem.dependentItemID == -1)
            {
                Destroy(fItem.gameObject);
            }
        }
    }

    //reset the stations items
    private void ResetStationItems()
    {
        multipleItems = null;
        isMultipleItemOnStation = true;
        itemOnStation = false;
        item = null;
    }

    //place the food item to station
    public virtual void PlaceItemToStation(meFoodItem[] tItem)
    {
        // Accepted only when the station is empty and the first item is neither COOKED nor
        // BURENED. The remaining items' states are not checked, and the array must not be empty.
        if (isStationAvailable() && tItem[0].currentFoodState != meFoodItem.iStates.COOKED && tItem[0].currentFoodState != meFoodItem.iStates.BURENED)
        {
            if (tItem[0].transform.parent != null)
            {
                tItem[0].transform.parent.gameObject.SetActive(false);
            }
            TransformItem(tItem);
            meTutorialHandler.onTutorialItemPlaced.Invoke();

            // Starts the group timer. The bar gets both processTime and burningTime so it shows
            // the burn window.
            multipleItems = tItem;
            currentTime = Time.time;
            isMultipleItemOnStation = true;
            if (!meGameController.controller.isTrashTutorialRunning())
            {
                progress.ActivateProgressBar(stationValues.processTime, stationValues.burningTime);
            }
            // Every group item gets the sprite for the first item's current texture state.
            SetItemImage(gameObject, tItem[0].foodItem.getTexture2D(tItem[0].pTextureState), true);
            isCooked = false;
            isBurnt = false;
            if (sudioInGame != null)
                meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, true);
        }
    }

    //place the food item to station
    public virtual void PlaceItemToStation(meFoodItem[] tItem, bool singleProcess)
    {
        // Same as the overload above, except singleProcess true makes the bar show only
        // processTime. The deadlines in FoodProcess do not change.
        if (isStationAvailable() && tItem[0].currentFoodState != meFoodItem.iStates.COOKED && tItem[0].currentFoodState != meFoodItem.iStates.BURENED)
        {
            if (tItem[0].transform.parent != null)
            {
                tItem[0].transform.parent.gameObject.SetActive(false);
            }
            TransformItem(tItem);
            meTutorialHandler.onTutorialItemPlaced.Invoke();
            multipleItems = tItem;
            currentTime = Time.time;
            isMultipleItemOnStation = true;
            if (!meGameController.controller.isTrashTutorialRunning())
            {
                if (singleProcess)
                {
                    progress.ActivateProgressBar(stationValues.processTime);
                }
                else
                {
                    progress.ActivateProgressBar(stationValues.processTime, stationValues.burningTime);
                }
            }
            SetItemImage(gameObject, tItem[0].foodItem.getTexture2D(tItem[0].pTextureState), true);
            isCooked = false;
            isBurnt = false;
            if (sudioInGame != null)
                meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, true);
        }
    }

    //place the food item to station
    public virtual void PlaceItemToStation(meFoodItem tItem, bool singleProcess)
    {
        // Single-item placement onto an empty station, for raw items only. It sets the item,
        // starts the timer, closes the cover and plays the processing sound.
        if (isStationAvailable() && tItem.currentFoodState != meFoodItem.iStates.COOKED && tItem.currentFoodState != meFoodItem.iStates.BURENED)
        {
            if (tItem.transform.parent != null)
            {
                tItem.transform.parent.gameObject.SetActive(false);
            }
            TransformItem(gameObject, tItem, null);

            meTutorialHandler.onTutorialItemPlaced.Invoke();

            // item must be set before the SetItemImage call below, because that overload copies
            // item.foodItem onto the placed object.
            item = tItem;
            itemOnStation = true;
            currentTime = Time.time;
            if (!meGameController.controller.isTrashTutorialRunning())
            {
                if (singleProcess)
                {
                    progress.ActivateProgressBar(stationValues.processTime);
                }
                else
                {
                    progress.ActivateProgressBar(stationValues.processTime, stationValues.burningTime);
                }
            }
            // The sprite comes from the item's texture for its current pTextureState.
            SetItemImage(gameObject, tItem.foodItem.getTexture2D(tItem.pTextureState));
            isCooked = false;
            isBurnt = false;
            SetCoverStatus(false);
            if (sudioInGame != null)
                meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, true);
            // Tutorial analytics for the Northen cuisine, chosen by the active tutorial flag and
            // the level's foodItemUnlocksID.
            if (meGameController.controller.isInGameTutorial())
            {
                if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isPaneerTutorial)
                {
                    meAnalyticsManager.Instance.setScreenEvent(Screens.Level1_Tutorial_PlacedToTandoor);
                }
                else if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isChickenTutorial 
                    && LevelConfigure.getInstance.currentLevel.foodItemUnlocksID == 8)
                {
                    meAnalyticsManager.Instance.setScreenEvent(Screens.Level2_Tutorial_PlacedToTandoor);
                }
                else if (meGameController.CurrentCusine == EnumCusine.Northen && UIRoot.root.tutorial.isAlooTutorial
                    && LevelConfigure.getInstance.currentLevel.foodItemUnlocksID == 4)
                {
                    meAnalyticsManager.Instance.setScreenEvent(Screens.Level5_Place_Aloo_On_Tandoor_Tutorial);
                }
            }

        }
    }

    //change for tutorial mode
    public void ChangeForTutorial(meFoodItem fItem)
    {
        // Shortens the bar to one second each and changes stationValues itself to one second for
        // both times. The given item is marked burnt at once, without waiting for the timer.
        progress.ActivateProgressBar(1f, 1f);
        stationValues.processTime = 1;
        stationValues.burningTime = 1;
        fItem.currentFoodState = meFoodItem.iStates.BURENED;
        fItem.pTextureState = meFoodItem.processState.BURN;
    }

    //remove the current station item with an item in hand
    //and place item in hand
    public virtual GameObject[] ReplaceItemsWithHands(meFoodItem tItem)
    {
        // Swaps the station item for the held item. It returns [old station object, hand object],
        // or null when there is no hand item. If the incoming item is COOKED or BURENED, the old
        // object is put back under the station and null is returned. The station must hold an
        // item, because hObj[0] is used directly.
        GameObject itemInHand = container.getItemHand(tItem.foodItem.itemId, true, processID);
        if (itemInHand == null)
        {
            return null;
        }
        GameObject[] hObj = new GameObject[2];
        hObj[0] = getObjFromStation();
        hObj[0].transform.parent = null;
        //replace with new item
        if (tItem.currentFoodState != meFoodItem.iStates.COOKED && tItem.currentFoodState != meFoodItem.iStates.BURENED)
        {
            // The hand object goes last so the TransformItem dump overload uses it as the parent
            // for the old station object.
            hObj[1] = itemInHand;
            TransformItem(gameObject, tItem, null);
            item = tItem;
            itemOnStation = true;
            currentTime = Time.time;
            // The swapped-in item restarts both deadlines from now.
            progress.ActivateProgressBar(stationValues.processTime, stationValues.burningTime);
            SetItemImage(gameObject, tItem.foodItem.getTexture2D(tItem.pTextureState));
            isCooked = false;
            isBurnt = false;
            return hObj;
        }
        hObj[0].transform.parent = transform;
        return null;
    }

    //get all the ids from the food items
    public List<int> getListIds(meFoodItem[] tItem)
    {
        // Returns the itemIds in array order, keeping duplicates.
        List<int> ids = new List<int>();
        for (int i = 0; i < tItem.Length; i++)
        {
            ids.Add(tItem[i].foodItem.itemId);
        }
        return ids;
    }

    //remove all the station items with an item in hand
    //and place the item in hand
    public virtual GameObject[] ReplaceItemsWithHandsMultiple(meFoodItem[] tItem)
    {
        // Detaches every current station item and collects it, then appends the hand object last.
        // The returned array therefore uses the hand object as the dump target.
        GameObject itemInHand = container.getItemHand(tItem);
        if (itemInHand == null)
        {
            return null;
        }
        meFoodItem[] itemsInside = getObjFromStation(true);
        List<GameObject> gObjs = new List<GameObject>();
        for (int i = 0; i < itemsInside.Length; i++)
        {
            gObjs.Add(itemsInside[i].gameObject);
            gObjs[i].gameObject.transform.parent = null;
        }
        gObjs.Add(itemInHand);
        //replace with new item
        for (int i = 0; i < tItem.Length; i++)
        {
            // Burnt incoming items are left where they are; every other incoming item is moved
            // under the station.
            if (tItem[i].currentFoodState != meFoodItem.iStates.BURENED)
            {
                TransformItem(gameObject, tItem[i], null);
            }
        }
        item = null;
        itemOnStation = false;
        isCooked = false;
        isBurnt = false;
        // The group timer starts only when the first incoming item is raw. Otherwise the moved
        // items sit on the station with the tracks cleared and no timer started here.
        if (tItem[0].currentFoodState != meFoodItem.iStates.COOKED && tItem[0].currentFoodState != meFoodItem.iStates.BURENED)
        {
            multipleItems = new meFoodItem[tItem.Length];
            multipleItems = tItem;
            isMultipleItemOnStation = true;
            currentTime = Time.time;
            progress.ActivateProgressBar(stationValues.processTime, stationValues.burningTime);
            // Sets a sprite on the first station item found, using the first incoming item's
            // texture and foodItem.
            SetItemImage(gameObject, tItem[0].foodItem.getTexture2D(tItem[0].pTextureState), multipleItems[0]);
        }
        return gObjs.ToArray();
    }

    //remove all the station items with an item in hand
    //and place the item in hand
    public virtual GameObject[] ReplaceItemsWithHandsMultiple(meFoodItem tItem)
    {
        // Swaps the whole station contents for one held item. It returns the old objects with the
        // hand object last, or null when there is no hand item.
        GameObject itemInHand = container.getItemHand(tItem.foodItem.itemId, true);
        if (itemInHand == null)
        {
            return null;
        }
        meFoodItem[] itemsInside = getObjFromStation(true);
        List<GameObject> gObjs = new List<GameObject>();
        for (int i = 0; i < itemsInside.Length; i++)
        {
            gObjs.Add(itemsInside[i].gameObject);
            gObjs[i].gameObject.transform.parent = null;
        }
        //replace with new item
        if (tItem.currentFoodState != meFoodItem.iStates.COOKED && tItem.currentFoodState != meFoodItem.iStates.BURENED)
        {
            // The single item is tracked as a one-element group, so FoodProcess takes its group
            // branch with this item as the representative.
            gObjs.Add(itemInHand);
            TransformItem(gameObject, tItem, null);
            multipleItems = new meFoodItem[1];
            multipleItems[0] = tItem;
            isMultipleItemOnStation = true;
            currentTime = Time.time;
            progress.ActivateProgressBar(stationValues.processTime, stationValues.burningTime);
            SetItemImage(gameObject, tItem.foodItem.getTexture2D(tItem.pTextureState), multipleItems[0]);
            isCooked = false;
            isBurnt = false;
            return gObjs.ToArray();
        }
        // A COOKED or BURENED incoming item cancels the swap. Every detached object goes back
        // under the station, and null is returned.
        foreach (GameObject gObj in gObjs)
        {
            gObj.transform.parent = transform;
        }
        return null;
    }

    //power up based boost
    public void BoostProcessing(int boost)
    {
        // Shortens processTime by boost percent. For example, 10 s with boost 20 gives
        // RoundToInt(8.0) = 8. Repeated calls compound: a second boost of 20 gives RoundToInt(6.4)
        // = 6. A boost of 100 gives 0.
        if (stationValues == null)
        {
            SetToOtherStation(boost);
            return;
        }
        // Copies burningTime, capacity, coinGeneration and processTime into a new Upgrades.
        // stationValues is then pointed at the copy, so the original object is not edited.
        Upgrades tempVal = new Upgrades();
        tempVal.burningTime = stationValues.burningTime;
        tempVal.capacity = stationValues.capacity;
        tempVal.coinGeneration = stationValues.coinGeneration;
        tempVal.processTime = stationValues.processTime;
        //boost processing speed
        if (stationValues.processTime > 0)
        {
            tempVal.processTime = Mathf.RoundToInt(tempVal.processTime * (1 - (float)boost * .01f));
            stationValues = tempVal;
        }
    }

    private void SetToOtherStation(int boost)
    {
        // When stationValues is null, the boost is applied to the defaultValue of a meAutoStation
        // on the same GameObject instead. If there is none, nothing changes.
        if (GetComponent<meAutoStation>() != null)
        {
            meAutoStation autoStation = GetComponent<meAutoStation>();
            Upgrades tempVal = new Upgrades();
            tempVal.burningTime = autoStation.defaultValue.burningTime;
            tempVal.capacity = autoStation.defaultValue.capacity;
            tempVal.coinGeneration = autoStation.defaultValue.coinGeneration;
            tempVal.processTime = autoStation.defaultValue.processTime;
            //boost processing speed
            if (autoStation.defaultValue.processTime > 0)
            {
                tempVal.processTime = Mathf.RoundToInt(tempVal.processTime * (1 - (float)boost * .01f));
                autoStation.defaultValue = tempVal;
            }
        }

    }

    //get the cover object to maniplate
    protected GameObject getCoverObject()
    {
        // Transform.Find with a plain name looks only among direct children, so a cover placed
        // deeper in the hierarchy is not found and coverObj stays null.
        Transform targetTransform = gameObject.transform.Find("Cover");
        if (targetTransform != null)
        {
            return targetTransform.gameObject;
        }
        return null;
    }

    //set the cover status
    protected void SetCover(bool status)
    {
        // The COOKING phase shows this cover and the COOKED phase hides it. A null cover is
        // ignored.
        if (coverObj != null)
        {
            coverObj.SetActive(status);
        }
    }

    //set the cover status
    protected void SetCoverStatus(bool isOpen)
    {
        // Toggles two separate open and closed objects in opposite states. Locked stations are
        // skipped entirely.
        if (!enabledStation)
        {
            return;
        }
        if (coverOpen != null)
        {
            coverOpen.SetActive(isOpen);
        }
        if (coverClosed != null)
        {
            coverClosed.SetActive(!isOpen);
        }
    }

    //item phase is based on item so change
    //or add states based on requirement
    protected virtual void ItemPhase(meFoodItem.iStates phase)
    {
        // Reacts only when the phase changes. COOKING hides the first child item and shows the
        // cover. COOKED shows the process sprite and hides the cover. BURENED plays the burn
        // sound, sets the burnt sprite, may start the trash tutorial and records the burn. NONE
        // does nothing.
        if (item == null)
        {
            return;
        }
        if (phase == itemPhase)
        {
            return;
        }
        itemPhase = phase;
        switch (phase)
        {
            case meFoodItem.iStates.COOKING:
                // This hides the first meFoodItem found under the station, which may differ from
                // item when several items are inside.
                meFoodItem fItem = getItemFromStation();
                //hide it until its cooked
                fItem.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                SetCover(true);
                break;
            case meFoodItem.iStates.COOKED:
                // isCooked stays set after the COOKED phase runs, so FoodProcess does not repeat
                // the done block on the next frame.
                isCooked = true;
                meFoodItem rItem = getItemFromStation();
                rItem.ChangeSprite(rItem.foodItem.getTextureForThisProcess(processID));
                rItem.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                SetCover(false);
                break;
            case meFoodItem.iStates.BURENED:
                meAudioController.Instance.PlayLocationAudio(source, meAudioController.Instance.burnFoodCLip, false);
                getItemFromStation().ChangeSprite(meLevelController.instance.burnFoodTexture);
                // The trash tutorial starts only on a first burn in the Northen cuisine, with a
                // free hand, no trash tutorial already running and the end popup not shown.
                // Setting isTrashTutorial also freezes FoodProcess timers, since they check that
                // flag.
                if (!meGameController.CuisineInfo.isBurnTutorialFinish && meGameController.CurrentCusine == EnumCusine.Northen
                        && !meContainer.isPlayerHandsFull() && !UIRoot.root.tutorial.isTrashTutorial 
                        && !UIRoot.root.popups.gameInfo.endObject.activeSelf)
                {
                    UIRoot.root.tutorial.isTrashTutorial = true;
                    meGameController.controller.OnFoodBurn(gameObject);
                }
                // The burn count and the burn report use the tracked item's name, so this relies
                // on item being non-null, as checked at the top.
                meAnalyticsManager.Instance.ItemBurenCount += 1;
                meAnalyticsManager.Instance.reportItemBurn(item.foodItem.itemName);
                break;
        }
    }

    //item phase is based on items so change
    //or add states based on requirement
    //multiple items
    protected virtual void ItemPhase(meFoodItem.iStates phase, bool isMultiple)
    {
        // Group version. COOKING only shows the cover because FoodProcess hides the sprites
        // itself. COOKED and BURENED change every item's sprite, with no tutorial or analytics
        // step.
        if (multipleItems == null)
        {
            return;
        }
        if (phase == itemPhase)
        {
            return;
        }
        itemPhase = phase;
        switch (phase)
        {
            case meFoodItem.iStates.COOKING:
                SetCover(true);
                break;
            case meFoodItem.iStates.COOKED:
                isCooked = true;
                foreach (var fItem in multipleItems)
                {
                    fItem.ChangeSprite(fItem.foodItem.getTextureForThisProcess(processID));
                }
                SetCover(false);
                break;
            case meFoodItem.iStates.BURENED:
                meAudioController.Instance.PlayLocationAudio(source, meAudioController.Instance.burnFoodCLip, false);
                foreach(var mitem in multipleItems)
                {
                    mitem.ChangeSprite(meLevelController.instance.burnFoodTexture);
                }
                break;
        }
    }

    //destroy all food items inside the station
    protected void DestroyStationFood()
    {
        // Same as DestroyStationObjects; kept as a separate name.
        DestroyStationObjects();
    }

    //destroy all food items inside the station
    protected void DestroyStationObjects()
    {
        //find any items inside the stations
        //destroy it with eases
        meFoodItem[] objs = getObjFromStation(true);
        // DestroyImmediate removes the items within this frame, so isStationAvailable and
        // getObjFromStation called right afterwards see an empty station.
        if (objs != null)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                DestroyImmediate(objs[i].gameObject);
            }
        }
    }

    protected void DestroyAnyObject(UnityEngine.Object obj)
    {
        // Destroys the object immediately rather than at the end of the frame.
        DestroyImmediate(obj);
    }

    //if there is items on the station 
    //return false and cancel dropping
    public bool isStationAvailable()
    {
        // Any meFoodItem on this GameObject or an active child blocks dropping. Items destroyed
        // with Destroy still count until the end of the frame.
        if (GetComponentInChildren<meFoodItem>())
        {
            return false;
        }
        return true;
    }

    //if there is items on given the station 
    //return false and cancel dropping
    public bool isStationAvailable(GameObject obj)
    {
        // Same check applied to another GameObject.
        if (obj.GetComponentInChildren<meFoodItem>())
        {
            return false;
        }
        return true;
    }

    //custom type cast function
    protected T GetCh<T>(GameObject refObj)
    {
        // Thin wrappers over GetComponentInChildren and GetComponent that return the component, or
        // null, with no extra checks.
        return refObj.GetComponentInChildren<T>();
    }

    //custom type cast function
    protected T GetCh<T>()
    {
        return GetComponentInChildren<T>();
    }

    //custom type cast function
    protected T GetC<T>(GameObject refObj)
    {
        return refObj.GetComponent<T>();
    }
}
