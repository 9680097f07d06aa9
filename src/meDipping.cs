/*
 * Runs a dipping station. Items handed in through SetItemtoChop are hidden, given this station's
 * process texture and timed by a coroutine. They are then marked processed and moved into the
 * first enabled, available storage pot of the coastal kitchen. StartModule must run (through
 * SetInitValues) before processing, because it fills assignedPots and chSTation, which the
 * coroutine and the pot transfer read. The static refScript points at the last instance whose
 * Start ran, so RawName reports that instance's raw item name. isBusy, itemsToProcess and
 * isReplacing are shared by the entry point, the coroutine and the game-over reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class meDipping : meStationBase
{
    private static meDipping refScript;
    /// <summary>
    /// Filled by StartModule from the coastal kitchen controller; TransferItemsToPots scans them in
    /// array order.
    /// </summary>
    private GameObject[] assignedPots;
    private meDippingStation chSTation;
    private meFoodItem[] itemsToProcess;
    private string rawItemname; // geting the item raw Name
    /// <summary>
    /// Set before a swap so MultipleProcessing skips DeactivatePlates for the swapped item; the
    /// timer coroutine clears it when it starts.
    /// </summary>
    private bool isReplacing; // tells the instance has replaced or not

    /// <summary>
    /// Throws a NullReferenceException while no instance has started, because refScript is still
    /// null then.
    /// </summary>
    public static string RawName
    {
        get { return refScript.rawItemname; }
    }

    public override void Start()
    {
        base.Start();
        refScript = this;
        source = GetComponent<AudioSource>();
        progress = GetComponentInChildren<UIKitchenItemProgress>();
        sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
    }

    /// <summary>
    /// Calls StartModule before recording enabledStation, so pots and station data are in place
    /// whenever the station is set up.
    /// </summary>
    public override void SetInitValues(bool enable)
    {
        base.SetInitValues(enable);
        StartModule();
        enabledStation = enable;
    }

    public void StartModule()
    {
        // Precondition: the active kitchen controller is a meCoastalKitchenController; otherwise
        // the as-cast yields null and the next line cannot read the pots.
        meCoastalKitchenController cKit = meSectionGeomatry.geomatry.kitchenController as meCoastalKitchenController;
        assignedPots = cKit.dippingStoragePot;
        chSTation = gameObject.GetComponent<meDippingStation>();
        progress = GetComponentInChildren<UIKitchenItemProgress>();
    }

    public override void Update()
    {
        base.Update();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Events.onGameOver -= OnGameOver;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Subscribed only while enabled; OnDisable removes the same handler, so a disabled station
        // is not reset at game over.
        Events.onGameOver += OnGameOver;
    }

    /// <summary>
    /// Clears busy state, pending items and the swap flag, so a station caught mid-process at game
    /// over accepts items again next round.
    /// </summary>
    public override void OnGameOver()
    {
        base.OnGameOver();
        isBusy = false;
        itemsToProcess = null;
        isReplacing = false;
    }

    /// <summary>
    /// First, if an item already sits on the station, it is either handed to the player (free
    /// hands, no combo) or swapped with the first incoming item. Then the incoming items are
    /// processed, but only if every entry is non-null.
    /// </summary>
    public void SetItemtoChop(meFoodItem[] iTem)
    {
        meFoodItem fItem = GetComponentInChildren<meFoodItem>();
        GameObject[] fObjs = null;
        isReplacing = false;

        if (fItem != null)
        {
            if (container == null)
            {
                container = meContainer.Contain;
            }

            // A successful combo check leaves the station item to that path and skips both
            // hand-off branches.
            bool isCombo = CheckItemForCombo();
            if (!meContainer.isPlayerHandsFull() && !isCombo)
            {
                TransformItem(container.getPlayerHand(), true);
            } else if (iTem != null && !isCombo){
                isReplacing = true;
                fObjs = ReplaceItemsWithHands(iTem[0]);
                TransformItem(fObjs, true, true);
            }

            if(meGameController.controller.isInGameTutorial()){
                meTutorialHandler.onProcessComplete();
            }
        }

        itemsToProcess = iTem;
        // Null or empty input ends here, after any hand-off above; a single null entry in the
        // array also aborts below without processing.
        if (itemsToProcess == null || itemsToProcess.Length == 0)
        {
            return;
        }

        if (iTem.Length > 0)
        {
            for (int i = 0; i < itemsToProcess.Length; i++)
            {
                if (itemsToProcess[i] == null)
                {
                    return;
                }
            }
            // The first item's raw name is what RawName exposes while the batch runs.
            rawItemname = itemsToProcess[0].foodItem.rawItemName;

            MultipleProcessing();
        }
    }

    /// <summary>
    /// Looks up the hand object matching tItem for this process and takes the station's current
    /// object. If tItem is COOKED, it detaches that object and starts processing tItem alone.
    /// Returns {stationObject, handObject}, or null when no hand matches or tItem is not COOKED.
    /// </summary>
    public override GameObject[] ReplaceItemsWithHands(meFoodItem tItem)
    {
        GameObject refObj = container.getItemHand(tItem.foodItem.itemId, processID);

        if (refObj == null)
        {
            return null;
        }

        GameObject[] fObj = new GameObject[2];
        fObj[0] = getObjFromStation();
        if (tItem.currentFoodState == meFoodItem.iStates.COOKED && tItem.currentFoodState != meFoodItem.iStates.BURENED)
        {
            fObj[0].transform.parent = null;
            fObj[1] = refObj;
            itemsToProcess = new meFoodItem[1];
            itemsToProcess[0] = tItem;
            MultipleProcessing();
            return(fObj);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Starts a timed run over itemsToProcess: hides each sprite, re-parents it to the station with
    /// the texture for processID, then starts the timer coroutine, the progress bar, the effects
    /// and the audio. Does nothing while the station is unavailable.
    /// </summary>
    public void MultipleProcessing()
    {
        if (!isStationAvailable())
        {
            return;
        }

        isBusy = true;
        meDippingStation ds = gameObject.GetComponent<meDippingStation>();

        // Deactivate the chopped items from the hand
        if (!isReplacing)
        {
            // Only the first item is passed for plate deactivation.
            meContainer.DeactivatePlates(itemsToProcess[0]);
        }

        for (int t = 0; t < itemsToProcess.Length; t++)
        {
            itemsToProcess[t].gameObject.GetComponent<SpriteRenderer>().enabled = false;
            TransformItem(this.gameObject, itemsToProcess[t],
                itemsToProcess[t].foodItem.getTextureForThisProcess(processID));
        }

        StartCoroutine(MultipleChoppingFinished());

        progress.ActivateProgressBar((float)ds.defaultValue.processTime);
        
        // processID 7 and 6 each get their own named sauce effect; any other ID runs without a
        // visual effect.
        if (processID == 7)
        {
            PlayProcessingEffects("Blacksauce_FX", (int)ds.defaultValue.processTime);
        }
        else if (processID == 6)
        {
            PlayProcessingEffects("Redsauce_FX", (int)ds.defaultValue.processTime);
        }

        if (sudioInGame != null)
        {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
        }
    }

    private void PlayProcessingEffects(string effects, int duration)
    {
        GameObject e = meVFXController.PlayEffects(effects, transform.position);
        // Shifts the spawned effect 0.4 units lower in z than the station position.
        e.transform.position = e.transform.position + new Vector3(0, 0, -0.4f);
        e.GetComponent<meEffect>().PlayEffectForTime(duration);
    }

    /// <summary>
    /// Waits processTime seconds of unpaused play, because each paused frame pushes the deadline
    /// out by that frame's deltaTime. For example, processTime 3 started at t=10 with 0.5 s of
    /// pause finishes at about t=13.5.
    /// </summary>
    IEnumerator MultipleChoppingFinished()
    {
        float processingTime = chSTation.defaultValue.processTime + Time.time;
        bool isRunning = true;
        isReplacing = false;

        while (isRunning)
        {
            if (processingTime <= Time.time)
            {
                MultipleChoppingDone();
                isRunning = false;
            }
            else if (meGameController.controller.gameState == meGameController.GameState.Pause)
            {
                processingTime += Time.deltaTime;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Results are applied only while in game or in the tutorial, but isBusy is cleared either way
    /// so the station frees up after a run ends outside play.
    /// </summary>
    private void MultipleChoppingDone()
    {
        if(meGameController.controller.isInGameTutorial()){
            meTutorialHandler.onTutorialStationProcessed();
        }

        if (meGameController.controller.isGameStateInGame()
            || meGameController.controller.isInGameTutorial())
        {
            OnPrcessingFinish();
        }
        isBusy = false;
    }

    private void OnPrcessingFinish()
    {
        // OnGameOver nulls itemsToProcess, so a run reset by game over applies nothing here.
        if(itemsToProcess == null){
            return;
        }

        for (int i = 0; i < itemsToProcess.Length; i++)
        {
            itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = true;
            // Advances each item's nextPID past this process before the items move to a pot.
            itemsToProcess[i].ProcessDone(processID);
        }

        TransferItemsToPots();

        if (sudioInGame != null)
        {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, false);
        }
    }

    /// <summary>
    /// Moves the station contents to the first pot that is both enabled and available; the contents
    /// stay on the station when no pot qualifies.
    /// </summary>
    private void TransferItemsToPots()
    {
        for (int p = 0; p < assignedPots.Length; p++)
        {
            meDippingContainer dc = assignedPots[p].GetComponent<meDippingContainer>();
            if (dc.isEnabled && isStationAvailable(assignedPots[p]))
            {
                if (meGameController.controller.isInGameTutorial())
                {
                    meTutorialHandler.onProcessComplete();
                }
                TransformItem(assignedPots[p], true);
                return;
            }
        }
    }
}
