/*
 * Processes a batch of food items within one call, with no timer. The items are hidden and
 * parented with this process's texture, then at once re-shown, told ProcessDone and given a mixed
 * state chosen by the processID of the meMixingStation on the same object. Afterwards every food
 * item under the station is moved to the player's hand. The static instance set in Start backs
 * RawName with the name of the last batch's first item. Audio is looked up by the parent object's
 * name and played from the parent's AudioSource.
 */
using UnityEngine;

public class meMixing : meStationBase {
    /// <summary>
    /// The last instance whose Start ran.
    /// </summary>
    private static meMixing refScript;
    private meDippingStation chSTation;
    private meFoodItem[] itemsToProcess;
    private string rawItemname;
    private bool isReplacing;

    public static string RawName {
        get {
            return refScript.rawItemname;
        }
    }

    GameObject[] assignedPots;
    // Use this for initialization
    public override void Start() {
        base.Start();
        refScript = this;
        progress = GetComponentInChildren<UIKitchenItemProgress>();
        source = GetComponentInParent<AudioSource>();
        sudioInGame = meAudioController.Instance.getAudioData(transform.parent.gameObject.name);
    }


    public override void SetInitValues(bool enable) {
        // The base sets the component's enabled flag and the locks; enabledStation is set here.
        base.SetInitValues(enable);
        enabledStation = enable;
    }

    public override void Update() {
        base.Update();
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
    }

    public void SetItem(meFoodItem[] iTem) {
        meFoodItem oldItem = null;
        GameObject[] deparentObject = null;
        // Reset on each call; MultipleProcessing keeps plates active while it is true.
        isReplacing = false;
        if (oldItem != null) {
            if (container == null) {
                container = meContainer.Contain;
            }
            bool hasCombo = CheckItemForCombo();
            if (!meContainer.isPlayerHandsFull() && !hasCombo) {
                TransformItem(container.getPlayerHand(), true);
            }
            else if (iTem != null && !hasCombo) {
                isReplacing = true;
                GameObject[] newObj = ReplaceItemsWithHands(iTem[0]);
                TransformItem(newObj, true, true);
            }
            if (meGameController.controller.isInGameTutorial()) {
                meTutorialHandler.onProcessComplete();
            }
        }

        // Stored before the checks below, so a null or empty batch still replaces the previous
        // one.
        itemsToProcess = iTem;


        if (itemsToProcess == null || itemsToProcess.Length == 0) {
            return;
        }

        if (iTem.Length > 0) {
            // Taken before the null scan, so a batch stopped by a null entry still changes
            // RawName.
            rawItemname = itemsToProcess[0].foodItem.rawItemName;
            for (int i = 0; i < itemsToProcess.Length; i++) {
                if (itemsToProcess[i] == null) {
                    return;
                }
            }
            MultipleProcessing();
        }

    }
    //multiple items

    public void MultipleProcessing() {
        if (!isReplacing) {
            meContainer.DeactivatePlates(itemsToProcess[0]);
        }
        for (int i = 0; i < itemsToProcess.Length; i++) {
            itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = false;
            TransformItem(gameObject, itemsToProcess[i], itemsToProcess[i].foodItem.getTextureForThisProcess(processID));
        }
        // Finishing runs at once, in the same frame; no progress bar or coroutine is used.
        MultipleChoppingDone();
        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
        }
    }

    void MultipleChoppingDone() {
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onTutorialStationProcessed();
        }
        // Outside play and the tutorial, the items stay hidden on the station.
        if (meGameController.controller.isGameStateInGame() || meGameController.controller.isInGameTutorial()) {
            OnPrcessingFinish();
        }
    }

    void OnPrcessingFinish() {
        if (itemsToProcess == null) {
            return;
        }

        for (int i = 0; i < itemsToProcess.Length; i++) {
            itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = true;
            itemsToProcess[i].ProcessDone(processID);
            // processID 5 gives MANCHURIANMIXED and 6 gives SCHEZWANMIXED; any other value leaves
            // pTextureState as it was.
            if (GetComponent<meMixingStation>().processID == 5) {
                itemsToProcess[i].pTextureState = meFoodItem.processState.MANCHURIANMIXED;
            }
            else if (GetComponent<meMixingStation>().processID == 6) {
                itemsToProcess[i].pTextureState = meFoodItem.processState.SCHEZWANMIXED;
            }
        }

        if (container == null) {
            container = meContainer.Contain;
        }
        // Moves all food children of the station, not only the items of this batch.
        TranformItem(container.getPlayerHand());
    }

    /***
    *	This function transform or set the cooked item to provided object
    *
    ***/
    public void TranformItem(GameObject obj) {
        // Collects every food item under this object, including a meFoodItem on the object itself.
        meFoodItem[] itemsToTransform = GetComponentsInChildren<meFoodItem>();
        if (obj == null || itemsToTransform == null) {
            return;
        }

        for (int i = 0; i < itemsToTransform.Length; i++) {
            itemsToTransform[i].transform.parent = null;
            itemsToTransform[i].transform.parent = obj.transform;
            // Each item sits at the target's origin, pushed 0.5 along negative z.
            itemsToTransform[i].transform.localPosition = new Vector3(0, 0, -0.5f);
        }
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onProcessComplete();
        }
    }
}
