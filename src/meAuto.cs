/*
 * Drives an automatic cooking station. StartProcess asks meAutoStation for a free pot, starts the
 * on animation, optional VFX and looping audio, then runs MultipleChoppingFinished as a timer that
 * does not count paused time. When the timer expires, AutoProcessingDone fills the first empty pot
 * through meAutoStation and clears isBusy. OnGameOver, hooked to Events in OnEnable and OnDisable,
 * ends the timer loop, resets every storage pot and stops the effect. SetInitValues must run
 * first, because StartModule fetches the station data and progress bar that StartProcess uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
public class meAuto : meStationBase {
    static meAuto refScript;	
    GameObject[] assignedPots;
    meAutoStation chSTation;
    public SkeletonAnimation animObject = null;	
    meFoodItem[] itemsToProcess;
    string rawItemname;
    bool isReplacing = false;
    GameObject effectObject;
    bool isRunning;
	
    public static string RawName {
        get {
            return refScript.rawItemname;
        }
    }
    public override void Start() {
        base.Start();
        refScript = this;
        source = GetComponent<AudioSource>();
        progress = GetComponentInChildren<UIKitchenItemProgress>();
        source = gameObject.GetComponent<AudioSource>();
        sudioInGame = meAudioController.Instance.getAudioData(gameObject.name);
    }

    public override void SetInitValues(bool enable) {
        base.SetInitValues(enable);
        StartModule();
        enabledStation = enable;
    }

    public void StartModule() {
        chSTation = gameObject.GetComponent<meAutoStation>();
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
        itemsToProcess = null;
        isReplacing = false;
        animObject.state.ClearTracks();
        animObject.state.SetAnimation(0, "OfAnim", false);
        // Clearing isRunning makes an active timer loop exit on its next frame without calling
        // AutoProcessingDone.
        isRunning = false;
        StopCoroutine(MultipleChoppingFinished());
        for (int i = 0; i < GetComponent<meAutoStation>().storagePots.Length; i++) {
            GetComponent<meAutoStation>().storagePots[i].GetComponent<meAutoContainer>().ResetItem();
        }
        if (effectObject != null && effectObject.GetComponent<meEffect>()) {
            effectObject.GetComponent<meEffect>().ResetEffect();
        }
    }

    public void StartProcess() {
        // Refuses to start unless an enabled pot below capacity is empty.
        if (!GetComponent<meAutoStation>().isPotAvailable()) {
            return;
        }
        if (isBusy) {
            return;
        }

        animObject.state.ClearTracks();
        animObject.state.SetAnimation(1, "OnAnim", true);

        // The rice VFX plays only for processID 3 and lasts the process time.
        if (processID == 3) {
            PlayProcessingEffects("RiceStationVFX", chSTation.defaultValue.processTime);
        }

        if (sudioInGame != null) {
            meAudioController.Instance.PlayLocationAudio(source, sudioInGame.processingClip, true);
        }
        StartCoroutine(MultipleChoppingFinished());
        progress.ActivateProgressBar(chSTation.defaultValue.processTime);
    }
    void PlayProcessingEffects(string effects, int duration) {
        GameObject obj = meVFXController.PlayEffects(effects, transform.position);
        // Offsets the effect 0.52 up and 1 lower on z from the station position.
        obj.transform.position += new Vector3(0f, 0.52f, -1f);
        obj.GetComponent<meEffect>().PlayEffectForTime(duration);
        effectObject = obj;
    }
	
    IEnumerator MultipleChoppingFinished() {
        isBusy = true;	
        // The deadline is absolute game time, and each paused frame adds its deltaTime to it, so
        // paused time does not count. Example: processTime 5 at Time.time 10 gives 15, and one
        // paused second moves it to about 16.
        float processingTime = chSTation.defaultValue.processTime + Time.time;
        isRunning = true;
        isReplacing = false;
        while (isRunning) {
            if (processingTime <= Time.time) {
                AutoProcessingDone();
                isRunning = false;
            }
            else if (meGameController.controller.gameState == meGameController.GameState.Pause) {
                processingTime += Time.deltaTime;
            }
            yield return null;
        }
    }
	
    void AutoProcessingDone() {
        // Outside play states it returns before filling a pot or clearing isBusy; OnGameOver
        // resets isBusy later.
        if (meGameController.controller.gameState != meGameController.GameState.InGame && meGameController.controller.gameState != meGameController.GameState.TutorialIngame) {
            return;
        }
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onTutorialStationProcessed();
        }
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onProcessComplete();
        }
        animObject.state.ClearTracks();
        animObject.state.SetAnimation(0, "OfAnim", true);
        // Fills the first empty enabled pot; if none is empty at this point, nothing is placed.
        GetComponent<meAutoStation>().PlaceItemToEmptyPot();
        isBusy = false;
    }
}
