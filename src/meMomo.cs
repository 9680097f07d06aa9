/*
 * Runs a steaming station for batches of food items. The batch is hidden and parented to the
 * station with this process's texture. Meanwhile a Spine animation switches from "OfAnim" to
 * "OnAnim", a steam effect plays and a coroutine counts processTime, pausing with the game. On
 * finish the items are re-shown, placed and marked COOKED, and the idle animation returns. When
 * food is already on the station, SetItemtoChop gives it to a free hand or, with full hands, swaps
 * the station contents with the hand through ReplaceItemsWithHandsMultiple.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class meMomo : meStationBase {
    private static meMomo refScript;
    private meMomoStation chSTation;
    private meFoodItem[] itemsToProcess;
    private string rawItemname;
    private bool isReplacing;
    /// <summary>
    /// Must be assigned in the scene; Start and OnGameOver drive it.
    /// </summary>
    public SkeletonAnimation animObject;
    /// <summary>
    /// The last steam effect, kept so that OnGameOver can reset it.
    /// </summary>
    GameObject effectObject;

    public static string RawName {
        get {
            return refScript.rawItemname;
        }
    }

    // Use this for initialization
    public override void Start() {
        base.Start();
        refScript = this;
        source = GetComponent<AudioSource>();
        progress = GetComponentInChildren<UIKitchenItemProgress>();
        sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
        // Clears any running track before looping the idle animation on track 0.
        animObject.state.ClearTracks();
        animObject.state.SetAnimation(0, "OfAnim", true);
    }

    public override void SetInitValues(bool enable) {
        base.SetInitValues(enable);
        // StartModule caches chSTation and progress before the station is marked enabled.
        StartModule();
        enabledStation = enable;
    }

    /***
     *	This function asign the Station to the variable
     ***/

    public void StartModule() {
        meIndoChinakitchenController refree = (meIndoChinakitchenController)meSectionGeomatry.geomatry.kitchenController;
        chSTation = this.gameObject.GetComponent<meMomoStation>();
        progress = GetComponentInChildren<UIKitchenItemProgress>();
    }

    public override void Update() {
        // The base Update is not called; the base NoBurnProcess is called from inside the step
        // below.
        NoBurnProcess();
    }

    void NoBurnProcess() {
        base.NoBurnProcess();


        if (itemOnStation) {
            if (item.currentFoodState == meFoodItem.iStates.COOKED) {
                // isDone makes this block run once per cooked item; the moved part sits at local
                // (0, -1.51, -0.1).
                if (!isDone) {
                    GameObject missingPart = getObjFromStation();
                    if (missingPart != null) {
                        missingPart.transform.localPosition = new Vector3(0f, -1.51f, -0.1f);
                    }
                    isDone = true;
                    SetCoverStatus(true);
                    // Also fires during the trash tutorial.
                    if (meGameController.controller.isInGameTutorial() || UIRoot.root.tutorial.isTrashTutorial) {
                        meTutorialHandler.onProcessComplete();
                    }
                }
            }
        }
    }

    public override void OnDisable() {
        base.OnDisable();
        Events.onGameOver -= OnGameOver;
    }

    public override void OnEnable() {
        base.OnEnable();
        Events.onGameOver += OnGameOver;
    }

    public override void OnGameOver() {
        base.OnGameOver();
        isBusy = false;
        itemsToProcess = null;
        isReplacing = false;
        animObject.state.ClearTracks();
        animObject.state.SetAnimation(0, "OfAnim", true);
        // The meEffect check guards against an effect object without that component.
        if (effectObject != null && effectObject.GetComponent<meEffect>()) {
            effectObject.GetComponent<meEffect>().ResetEffect();
        }
    }
    /***
    *	This function replaces the old multiple items with the new ones provided
    ***/

    public void SetItemtoChop(meFoodItem[] iTem) {
        // Anything already on the station is handed off first. It goes to the player's hand if the
        // hand is free; otherwise, when a batch was passed, it is swapped with the hand's
        // contents. isReplacing records the swap so that MultipleProcessing leaves the plates
        // active.
        meFoodItem oldItem;
        GameObject[] deparentObject = null;
        oldItem = GetComponentInChildren<meFoodItem>();
        isReplacing = false;
        if (oldItem != null) {
            if (container == null) {
                container = meContainer.Contain;
            }
            bool hasCombo = false;
            if (!meContainer.isPlayerHandsFull() && !hasCombo) {
                TransformItem(container.getPlayerHand(), true);
            }
            else if (iTem != null && !hasCombo) {
                isReplacing = true;
                GameObject[] newObj = ReplaceItemsWithHandsMultiple(iTem);
                TransformItem(newObj, true, true);
            }
            if (meGameController.controller.isInGameTutorial()) {
                meTutorialHandler.onProcessComplete();
            }
        }

        itemsToProcess = iTem;
        if (isReplacing && iTem != null) {
            // Burnt items are left behind, so only the rest of the batch is processed.
            itemsToProcess = System.Array.FindAll(iTem, x => x == null || x.currentFoodState != meFoodItem.iStates.BURENED);
        }


        if (itemsToProcess == null || itemsToProcess.Length == 0) {
            return;
        }

        // A null entry ends the call before anything is parented.
        if (iTem.Length > 0) {
            for (int i = 0; i < itemsToProcess.Length; i++) {
                if (itemsToProcess[i] == null) {
                    return;
                }
            }
            // Only a batch with no null entries updates RawName.
            rawItemname = itemsToProcess[0].foodItem.rawItemName;
            MultipleProcessing();
        }

    }
    //multiple items
    /***
    *   This function replace the items for with provided items
    ***/
    public override GameObject[] ReplaceItemsWithHands(meFoodItem tItem) {
        // Swaps the station's object for the hand that matches the item's id and this processID.
        // With no hand, or an item that is not COOKED, it returns null and leaves the station
        // object attached. Otherwise the item alone is processed, and the pair (old station
        // object, hand) is returned for the caller to move.
        GameObject handObj = container.getItemHand(tItem.foodItem.itemId, processID);

        if (handObj == null) {
            return null;
        }
        GameObject[] newObject = new GameObject[2];
        newObject[0] = getObjFromStation();

        if (tItem.currentFoodState == meFoodItem.iStates.COOKED && tItem.currentFoodState != meFoodItem.iStates.BURENED) {
            // Detached only when the swap goes ahead.
            newObject[0].transform.parent = null;

            newObject[1] = handObj;
            itemsToProcess = new meFoodItem[1];
            itemsToProcess[0] = tItem;
            MultipleProcessing();
            return newObject;
        }
        return null;
    }
    /***
    *   This function replace the items for with provided items
    ***/
    public override GameObject[] ReplaceItemsWithHandsMultiple(meFoodItem[] tItem) {
        // Gathers the station's current food items and the matching hand object into one list for
        // the caller to move to the player. Each station item is detached as it is added.
        GameObject handObj = container.getItemHand(tItem);
        Debug.Log("hobj name " + (handObj != null ? handObj.name : string.Empty));
        if (handObj == null) {
            return null;
        }
        meFoodItem[] StationObj = getObjFromStation(true);
        System.Collections.Generic.List<GameObject> allItemsAvailable = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < StationObj.Length; i++) {
            allItemsAvailable.Add(StationObj[i].gameObject);
            // The list starts empty, so index i here still matches StationObj[i].
            allItemsAvailable[i].gameObject.transform.parent = null;
        }
        allItemsAvailable.Add(handObj);

        for (int i = 0; i < tItem.Length; i++) {
            if (tItem[i].currentFoodState != meFoodItem.iStates.BURENED) {
                // Burnt items are not parented to the station; the others are parented with a null
                // texture.
                TransformItem(gameObject, tItem[i], null);
            }
        }


        // Clears the base single-item cooking state before the batch takes over.
        item = null;
        itemOnStation = false;
        isCooked = false;
        isBurnt = false;
        // The base class tracks the batch only when the first incoming item is neither cooked nor
        // burnt; its timer then starts now and the progress bar runs.
        if (tItem[0].currentFoodState != meFoodItem.iStates.COOKED && tItem[0].currentFoodState != meFoodItem.iStates.BURENED) {
            multipleItems = new meFoodItem[tItem.Length];
            multipleItems = tItem;
            isMultipleItemOnStation = true;
            currentTime = Time.time;
            progress.ActivateProgressBar(chSTation.defaultValue.processTime);
			SetItemImage(gameObject, tItem[0].foodItem.getTexture2D(tItem[0].pTextureState), multipleItems [0]);
        }
        return allItemsAvailable.ToArray();
    }

    /**
    *	Items : multiple Items
    ***/
    public void MultipleProcessing() {
        // Needs a non-empty batch with no nulls in itemsToProcess; both callers check for this or
        // build one.
        isBusy = true;
        meMomoStation station = this.gameObject.GetComponent<meMomoStation>();
        if (!isReplacing) {
            meContainer.DeactivatePlates(itemsToProcess[0]);
        }
        for (int i = 0; i < itemsToProcess.Length; i++) {
            itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = false;
            TransformItem(gameObject, itemsToProcess[i], itemsToProcess[i].foodItem.getTextureForThisProcess(processID));
        }
        animObject.state.ClearTracks();
        animObject.state.SetAnimation(0, "OnAnim", true);
        // The steam effect lasts processTime, the same as the progress bar and the coroutine.
        PlayProcessingEffects("MomoStationSteamVFX", station.defaultValue.processTime);
        StartCoroutine(MultipleChoppingFinished());
        progress.ActivateProgressBar(station.defaultValue.processTime);

        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
        }
    }

    void PlayProcessingEffects(string effects, int duration) {
        GameObject eff = meVFXController.PlayEffects(effects, transform.position);
        // The effect is moved 2.4 along negative z from the station position.
        eff.transform.position += new Vector3(0, 0, -2.4f);
        eff.GetComponent<meEffect>().PlayEffectForTime(duration);
        effectObject = eff;
    }


    IEnumerator MultipleChoppingFinished() {
        if (chSTation == null) {
            // Looked up here in case StartModule has not run.
            chSTation = this.gameObject.GetComponent<meMomoStation>();
        }
        float processingTime = chSTation.defaultValue.processTime + Time.time;
        bool isRunning = true;
        // Cleared once timing starts; SetItemtoChop sets it again on each call.
        isReplacing = false;
        while (isRunning) {
            // Handles pauses the same way as the masala station: with processTime 3 at Time.time
            // 20 the deadline is 23, and each paused frame adds its deltaTime.
            if (processingTime <= Time.time) {
                MultipleChoppingDone();
                isRunning = false;
            }
            else if (meGameController.controller.gameState == meGameController.GameState.Pause) {
                processingTime += Time.deltaTime;
            }
            yield return null;
        }
    }

    void MultipleChoppingDone() {
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onTutorialStationProcessed();
        }
        if (meGameController.controller.isGameStateInGame() || meGameController.controller.isInGameTutorial()) {
            OnPrcessingFinish();

        }
        // The animation returns to idle and isBusy clears whether or not the game is still in
        // play.
        animObject.state.ClearTracks();
        animObject.state.SetAnimation(0, "OfAnim", true);

        isBusy = false;
    }

    void OnPrcessingFinish() {
        if (itemsToProcess == null) {
            return;
        }

        for (int i = 0; i < itemsToProcess.Length; i++) {
            itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = true;
            itemsToProcess[i].ProcessDone(processID);
            // Finished items sit at local (0.16, -1.35, -0.1) on the station.
            itemsToProcess[i].transform.localPosition = new Vector3(0.16f, -1.35f, -0.1f);
            // Set after ProcessDone, so the item ends this loop in the COOKED state.
            itemsToProcess[i].GetComponent<meFoodItem>().currentFoodState = meFoodItem.iStates.COOKED;
        }

        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onProcessComplete();
        }
        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, false);
        }
    }
}
