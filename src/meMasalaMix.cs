/*
 * Runs a station that takes one item or a batch, hides it, parents it to the station with this
 * process's texture and times it with a coroutine that stops counting while the game is paused.
 * When the time is up, and the game is in play or in the tutorial, each item is re-shown, marked
 * MASALA and told ProcessDone. The station's contents then move into the first enabled spice pot
 * that is free. If no pot is free, the finished item stays on the station, and the next
 * SetItemtoChop call hands it to the player or swaps it for the new item. The static instance set
 * in Start backs RawName.
 */
using UnityEngine;
using System.Collections;

public class meMasalaMix : meStationBase {
    private meChopperCharacter charChopper;
    /// <summary>
    /// Set to the last instance whose Start ran; RawName reads it, so reading RawName before any
    /// Start has run throws.
    /// </summary>
    private static meMasalaMix masala;
    private GameObject[] masalaPots;
    private meMasalaStation maStation;
    private meFoodItem masalaItem;
    private meFoodItem[] masalaItems;

    public static string RawName {
        get {
            // The name comes from the first item of the current batch; StartMixingAction also
            // fills the batch, with a single item.
            if (masala.masalaItems != null && masala.masalaItems.Length > 0) {
                return masala.masalaItems[0].foodItem.rawItemName;
            }
            else {
                return string.Empty;
            }
        }
    }

    public override void Start() {
        base.Start();
        masala = this;
        // An ordered pot list; AfterMix and PutItemAfterMixing scan it from front to back and use
        // the first match.
        masalaPots = meSectionGeomatry.geomatry.kitchenController.spicesStoragePot;
        progress = GetComponentInChildren<UIKitchenItemProgress>();
        maStation = gameObject.GetComponent<meMasalaStation>();
        source = GetComponent<AudioSource>();
        // May be null; each audio call below checks it first.
        sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
    }

    public override void SetInitValues(bool enable) {
        base.SetInitValues(enable);
    }

    public override void OnDisable() {
        base.OnDisable();
        Events.onGameOver -= OnGameOver;
    }

    public override void OnEnable() {
        base.OnEnable();
        // Paired with the removal in OnDisable, so a disabled station gets no game-over callback.
        Events.onGameOver += OnGameOver;
    }

    public override void OnGameOver() {
        base.OnGameOver();
        // Clears the busy flag so the station accepts items in the next game even if a mix was
        // running.
        isBusy = false;
        item = null;
    }

    void OnMasalaMixingDone() {
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onTutorialStationProcessed();
        }
        if (meGameController.controller.isGameStateInGame() || meGameController.controller.isInGameTutorial()) {
            item.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            PutItemAfterMixing();
            item.ProcessDone(processID);
            item.pTextureState = meFoodItem.processState.MASALA;
        }
        isBusy = false;
    }


    public void SetItemtoChop(meFoodItem iTem) {
        // Places one item. A finished (MASALA) item already on the station goes to the player's
        // hand when the hands are free. With full hands, the station objects are detached first
        // and handed over only after the new item is placed, which swaps them. In either case the
        // tutorial is told the old item is done.
        meFoodItem oldItem;
        GameObject[] deparentObject = null;
        oldItem = GetComponentInChildren<meFoodItem>();
        if (oldItem != null && oldItem.pTextureState == meFoodItem.processState.MASALA) {
            if (container == null) {
                container = meContainer.Contain;
            }
            if (!meContainer.isPlayerHandsFull()) {
                TransformItem(container.getPlayerHand(), true);
            }
            else {
                deparentObject = deparentStationObjects();
            }
            if (meGameController.controller.isInGameTutorial()) {
                meTutorialHandler.onProcessComplete();
            }
        }
        // A null item ends the call here, after any hand-off of the finished item.
        if (iTem == null) {
            return;
        }
        if (isStationAvailable()) {
            item = iTem;
            StartMixingAction();
            // StartMixingAction does not hide the sprite itself, so the item is hidden here once
            // it is placed.
            item.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (deparentObject != null) {
            // Runs after the new item is parented, so the detached finished objects go to the hand
            // and the new item does not.
            TransformItem(deparentObject, container.getPlayerHand(), true);
        }
    }


    public void SetItemtoChop(meFoodItem[] iTem) {
        // Batch version of the single-item method. Objects are detached only when a batch was
        // passed, and if the station is busy they still go to the hand before the return.
        meFoodItem oldItem;
        GameObject[] deparentObject = null;
        oldItem = GetComponentInChildren<meFoodItem>();

        if (oldItem != null && oldItem.pTextureState == meFoodItem.processState.MASALA) {
            if (container == null) {
                container = meContainer.Contain;
            }
            if (!meContainer.isPlayerHandsFull()) {
                TransformItem(container.getPlayerHand(), true);
            }
            else if (meContainer.isPlayerHandsFull() && iTem != null) {
                deparentObject = deparentStationObjects();
            }
            if (meGameController.controller.isInGameTutorial()) {
                meTutorialHandler.onProcessComplete();
            }
        }

        if (!isStationAvailable()) {
            if (deparentObject != null) {
                TransformItem(deparentObject, container.getPlayerHand(), true);
            }
            return;
        }
        // The field is overwritten even for null or empty input while the station is free, so
        // OnMixFinish later sees whatever was passed last.
        masalaItems = iTem;

        if (masalaItems == null || masalaItems.Length == 0) {
            return;
        }

        if (iTem.Length > 0) {
            MultipleMisingProcess();
        }
        if (deparentObject != null) {
            TransformItem(deparentObject, container.getPlayerHand(), true);
        }
    }

    public void MultipleMisingProcess() {
        // A busy or unavailable station drops the request silently.
        if (!isStationAvailable()) return;
        isBusy = true;
        meContainer.DeactivatePlates(masalaItems[0]);
        for (int i = 0; i < masalaItems.Length; i++) {
            masalaItems[i].gameObject.GetComponent<SpriteRenderer>().enabled = false;
            // Each item keeps its own object but shows the texture its food item gives for this
            // station's processID.
            TransformItem(gameObject, masalaItems[i], masalaItems[i].foodItem.getTextureForThisProcess(processID));
        }
        StartCoroutine(MultipleMixing());
        // The bar, the effect and the coroutine all use the same processTime, so they end together
        // unless the game is paused.
        progress.ActivateProgressBar(maStation.defaultValue.processTime);
        GameObject eff = meVFXController.PlayEffects("Masala_Mix", transform.position);
        // The effect spawns at the station and is then moved 0.6 up and 0.4 along negative z.
        eff.transform.position = eff.transform.position + new Vector3(0f, 0.6f, -0.4f);
        eff.GetComponent<meEffect>().PlayEffectForTime(maStation.defaultValue.processTime);
        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
        }
    }
    public void StartMixingAction() {
        // Single-item start; it reads the item field, so SetItemtoChop must set that field before
        // calling.
        if (!isStationAvailable()) return;
        isBusy = true;
        meContainer.DeactivatePlates(item);
        TransformItem(gameObject, item, item.foodItem.getTextureForThisProcess(processID));
        // Both start paths share the multi-item coroutine; completion always runs OnMixFinish on
        // masalaItems, so the single item is stored there as a one-item batch.
        masalaItems = new meFoodItem[] { item };
        StartCoroutine("MultipleMixing");
        progress.ActivateProgressBar(maStation.defaultValue.processTime);
        GameObject eff = meVFXController.PlayEffects("Masala_Mix", transform.position);
        eff.GetComponent<meEffect>().PlayEffectForTime(maStation.defaultValue.processTime);
        masalaItem = item;
        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, false);
        }
    }

    private IEnumerator MultipleMixing() {
        // The deadline is processTime seconds from now, and every paused frame pushes it back by
        // that frame's deltaTime. With processTime 4 at Time.time 10 the deadline is 14; one
        // second of pause moves it to about 15. MultipleMisingDone runs once, then the coroutine
        // ends.
        float mixingTime = maStation.defaultValue.processTime + Time.time;
        bool isRunning = true;
        while (isRunning) {
            if (mixingTime <= Time.time) {
                MultipleMisingDone();
                isRunning = false;
            }
            else if (meGameController.controller.gameState == meGameController.GameState.Pause) {
                mixingTime += Time.deltaTime;
            }
            yield return null;
        }
    }

    void MultipleMisingDone() {
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onTutorialStationProcessed();
        }
        if (meGameController.controller.isGameStateInGame() || meGameController.controller.isInGameTutorial()) {
            OnMixFinish();
        }
        // isBusy is cleared even when the game has left play, so the station frees itself without
        // touching the items.
        isBusy = false;
    }

    void OnMixFinish() {
        // The items are re-shown and marked before AfterMix moves the station's children to a pot.
        if (masalaItems == null) {
            return;
        }
        for (int i = 0; i < masalaItems.Length; i++) {
            masalaItems[i].gameObject.GetComponent<SpriteRenderer>().enabled = true;
            masalaItems[i].pTextureState = meFoodItem.processState.MASALA;
            masalaItems[i].ProcessDone(processID);
        }
        AfterMix();
        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, false);
        }
    }

    void AfterMix() {
        // Moves everything on the station into the first pot whose meMasalaContainer is enabled
        // and that isStationAvailable accepts; later pots are not checked. With no match, the
        // items stay on the station.
        for (int i = 0; i < masalaPots.Length; i++) {
            meMasalaContainer spiceScript = masalaPots[i].GetComponent<meMasalaContainer>();
            if (spiceScript.isEnabled && isStationAvailable(masalaPots[i])) {
                if (meGameController.controller.isInGameTutorial()) {
                    meTutorialHandler.onProcessComplete();
                }
                TransformItem(masalaPots[i], true);
                return;
            }
        }
    }

    private void PutItemAfterMixing() {
        // Uses the same pot search as AfterMix, but with the plain TransformItem overload, and it
        // plays its own post-processing sound; OnMasalaMixingDone calls it.
        for (int i = 0; i < masalaPots.Length; i++) {
            meMasalaContainer spiceScript = masalaPots[i].GetComponent<meMasalaContainer>();
            if (spiceScript.isEnabled && isStationAvailable(masalaPots[i])) {
                if (meGameController.controller.isInGameTutorial()) {
                    meTutorialHandler.onProcessComplete();
                }
                TransformItem(masalaPots[i]);
                if (sudioInGame != null) {
                    meAudioController.Instance.PlayLocationAudio(source, sudioInGame.postProcessingClip, false);
                }
                return;
            }
        }
    }
}
