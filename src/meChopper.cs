/*
 * Chops batches of raw food items. SetItemtoChop first clears any CHOPPED item still on the
 * station, either into the player's hand or by swapping it out, then checks the new batch.
 * MultipleChopping hides the items under the station with chopped textures and starts the progress
 * bar, effect, sound and a timer that does not count paused time. When the timer expires, the
 * items become CHOPPED, ProcessDone is called and AfterChopping moves them to the first enabled,
 * available chopping pot. isBusy lasts from start to finish and blocks new batches; OnGameOver
 * clears it and itemsToChop. StartModule must run through SetInitValues before chopping, since it
 * sets the pots and station data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class meChopper : meStationBase {
    static meChopper chopper;
    GameObject[] choppingPots;
    meChoppingStation chSTation;
    meFoodItem[] itemsToChop;
    /// <summary>
    /// Reads the first item of the chopper that last ran Start; it needs a non-empty itemsToChop,
    /// which OnGameOver clears.
    /// </summary>
    public static string RawName {
        get {
            return chopper.itemsToChop[0].foodItem.rawItemName;
        }
    }
    public override void Start() {
        base.Start();
        chopper = this;
        source = GetComponent<AudioSource>();
        sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
    }

    public override void SetInitValues(bool enable) {
        base.SetInitValues(enable);
        StartModule();
        enabledStation = enable;
    }

    public void StartModule() {
        // The special-event cuisine takes its pots from a different kitchen controller type; each
        // cast requires the current controller to be of that type.
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine) {
            SpecialEvent_StartModule();
            return;
        }
        meNorthernKitchenController kitchencontroller = (meNorthernKitchenController) meSectionGeomatry.geomatry.kitchenController;
        this.choppingPots = kitchencontroller.choppingStoragePot;
        this.chSTation = gameObject.GetComponent<meChoppingStation>();
        progress = GetComponentInChildren<UIKitchenItemProgress>();


    }
    public void SpecialEvent_StartModule() {
        meHoliKitchenController kitchencontroller = (meHoliKitchenController) meSectionGeomatry.geomatry.kitchenController;
        this.choppingPots = kitchencontroller.choppingStoragePot;
        this.chSTation = gameObject.GetComponent<meChoppingStation>();
        progress = GetComponentInChildren<UIKitchenItemProgress>();
    }
    // Update is called once per frame
    public override void Update() {
        base.Update();
    }

    public override void OnDisable() {
        base.OnDisable();
        Events.onGameOver -= this.OnGameOver;
    }
    public override void OnEnable() {
        base.OnEnable();
        Events.onGameOver += this.OnGameOver;
    }

    public override void OnGameOver() {
        base.OnGameOver();
        this.isBusy = false;
        this.itemsToChop = null;
    }

    public void SetItemtoChop(meFoodItem[] iTem) {
        meFoodItem item = GetComponentInChildren<meFoodItem>();
        GameObject[] handItems = null;
        // A CHOPPED item still on the station is cleared first: with free hands it goes to the
        // player; with full hands and no new items the call ends; otherwise the station items are
        // detached into handItems to be swapped into the hand later.
        if (item != null && item.pTextureState == meFoodItem.processState.CHOPPED) {
            if (container == null) {
                container = meContainer.Contain;
            }
            if (!meContainer.isPlayerHandsFull()) {
                TransformItem(container.getPlayerHand(), true);
            }
            else {
                if (meContainer.isPlayerHandsFull()) {
                    if (iTem == null || iTem.Length <= 0) {
                        return;
                    }
                }
                handItems = deparentStationObjects();
            }
            if (meGameController.controller.isInGameTutorial()) {
                meTutorialHandler.onProcessComplete();
            }
        }
        // A busy station keeps its batch and only the swap completes; handItems is non-null only
        // when the branch above ran, and that branch also set container.
        if (isBusy) {
            if (handItems != null) {
                TransformItem(handItems, container.getPlayerHand(), true);
            }
            return;
        }
        // itemsToChop is replaced before the checks, so a rejected batch still overwrites it.
        this.itemsToChop = iTem;
        if (itemsToChop == null || itemsToChop.Length == 0) {
            return;
        }
        if (iTem.Length > 0) {
            bool canChop = true;
            // Every item must be non-null and RAW, and a single failure cancels the whole batch.
            // Example: [RAW, CHOPPED] is not chopped.
            for (int i = 0; i < itemsToChop.Length; i++) {
                if (itemsToChop[i] == null) {
                    canChop = false;
                    break;
                }
                if (itemsToChop[i].pTextureState != meFoodItem.processState.RAW) {
                    canChop = false;
                    break;
                }
            }
            if (canChop) {
                MultipleChopping();
            }
        }
        // Swapped-out station items are handed to the player after the new batch has been taken.
        if (handItems != null) {
            TransformItem(handItems, container.getPlayerHand(), true);
        }
    }

    public void MultipleChopping() {
        // An unavailable station leaves isBusy false and the items where they were.
        if (!isStationAvailable()) {
            return;
        }
        isBusy = true;
        meChoppingStation chSTation = gameObject.GetComponent<meChoppingStation>();
        meContainer.DeactivatePlates(itemsToChop[0]);
        for (int i = 0; i < itemsToChop.Length; i++) {
            itemsToChop[i].gameObject.GetComponent<SpriteRenderer>().enabled = false;
            // During the timer the items are hidden and parented to the station with their chopped
            // texture; OnChoppingFinish shows them again.
            TransformItem(gameObject, itemsToChop[i], itemsToChop[i].foodItem.getChoppedTexture());
        }
        StartCoroutine(MultipleChoppingFinished());
        progress.ActivateProgressBar(chSTation.defaultValue.processTime);
        GameObject obj = meVFXController.PlayEffects("ChoppingEffect", transform.position);
        obj.transform.position += new Vector3(0f, 0.6f, -0.4f);
        // The effect, progress bar and timer all use the same processTime.
        obj.GetComponent<meEffect>().PlayEffectForTime(chSTation.defaultValue.processTime);
        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
        }
    }

    IEnumerator MultipleChoppingFinished() {
        // An absolute deadline that moves forward by each paused frame's deltaTime, so pauses do
        // not shorten chopping. Example: processTime 3 at Time.time 20 gives 23, and two paused
        // seconds make it about 25.
        float choppingTime = chSTation.defaultValue.processTime + Time.time;
        bool isRunning = true;
        while (isRunning) {
            if (choppingTime <= Time.time) {
                MultipleChoppingDone();
                isRunning = false;
            }
            else if (meGameController.controller.gameState == meGameController.GameState.Pause) {
                choppingTime += Time.deltaTime;
            }
            yield return null;
        }
    }

    void MultipleChoppingDone() {
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onTutorialStationProcessed();
        }
        // Outside play the items are left untouched, but isBusy is still cleared so the station
        // can be used again.
        if (meGameController.controller.isGameStateInGame() || meGameController.controller.isInGameTutorial()) {
            OnChoppingFinish();
        }
        isBusy = false;
    }


    void OnChoppingFinish() {
        // After OnGameOver itemsToChop is null, so a timer that finishes then does nothing here.
        if (itemsToChop == null) {
            return;
        }
        for (int i = 0; i < itemsToChop.Length; i++) {
            itemsToChop[i].gameObject.GetComponent<SpriteRenderer>().enabled = true;
            itemsToChop[i].pTextureState = meFoodItem.processState.CHOPPED;
            itemsToChop[i].ProcessDone(processID);
        }
        AfterChopping();
        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, false);
        }
    }
    void AfterChopping() {
        for (int i = 0; i < choppingPots.Length; i++) {
            meChoppedContainer cPoto = choppingPots[i].GetComponent<meChoppedContainer>();
            // Picks the first enabled pot that isStationAvailable accepts; if none qualifies,
            // nothing moves the items here.
            if (cPoto.isEnabled && isStationAvailable(choppingPots[i])) {
                if (meGameController.controller.isInGameTutorial()) {
                    meTutorialHandler.onProcessComplete();
                }
                TransformItem(choppingPots[i], true);
                break;
            }
        }
    }

}
