/*
 * Drives both game HUDs: the world-map bar (currency text, shop buttons, a rewarded-video gem
 * button) and the in-game bar (level countdown, head-start countdown, star progress). UIHUD is the
 * single MonoBehaviour, so it starts and stops the coroutines defined on the serializable
 * WorldMapHud and IngameHud groups it holds. isRoutineStarted is shared: the startTimer overloads
 * set it and startCountDown clears it when it exits. The gem ad flow runs OnGemNetworkButton, then
 * the ad plugin, then VideoAdCallBackGems, which is looked up by name on this GameObject, with a
 * timed enablegemWatchAdButton as a fallback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class UIHUD : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Awake, so the most recently woken UIHUD wins; getInstance returns
    /// this same field.
    /// </summary>
    public static UIHUD instance;
    public WorldMapHud worldHud;
    public IngameHud ingameHud;
    /// <summary>
    /// Handle of the star-progress coroutine; null means none is running. StartSmoothProgress
    /// starts one only while it is null, and OnGameOver stops it and sets it back to null, since
    /// SmoothProgress loops forever.
    /// </summary>
    public Coroutine progressCoroutine = null;
    private Coroutine countDownCoroutine = null;
    /// <summary>
    /// Keeps the startTimer overloads from starting a second countdown; startCountDown sets it back
    /// to false when the game state leaves play (End, Menu or TutorialIngame).
    /// </summary>
    public bool isRoutineStarted = false;
    /// <summary>
    /// Level length recorded by the float startTimer on the first start only; isFirstTrackOver
    /// compares against it.
    /// </summary>
    public float itotalTimeforLvl;
    /// <summary>
    /// Read by enablegemWatchAdButton 3 seconds after an ad is requested; when true at that moment,
    /// only the loading bar is hidden and no popup appears.
    /// </summary>
    public bool isAdShowAndroid = false;
    /// <summary>
    /// Snapshot of the star slider taken in OnGameOver just before the slider is reset to 0, so
    /// readers still see the final progress.
    /// </summary>
    public float pNormalizedProgressValue { get; private set; }
    public float pMaxValue { get; private set; }
    /// <summary>
    /// Slider maximum derived from the three-star value in setMaxProgressValue; IngameHud.Show
    /// divides by it to place the star marker lines.
    /// </summary>
    public float pMaxProgressValue { get; private set; }

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Cleared for 1 second whenever a shop opens from one of the currency buttons, then restored
    /// by EnablePlayButton through Invoke.
    /// </summary>
    bool canClickPlay = true;

    private void Start()
    {
        // Seeds the key with 0 so SetValues can show the restore toast once and then store 1.
        if(!PlayerPrefs.HasKey("restorePurchaseValue"))
        {
            PlayerPrefs.SetInt("restorePurchaseValue", 0);
        }
    }

    void OnEnable()
    {
        // Subscribing in OnEnable and removing the handler in OnDisable keeps a disabled HUD from
        // handling game over and keeps a destroyed one from staying on the event.
        Events.onGameOver += OnGameOver;
    }

    void OnDisable()
    {
        Events.onGameOver -= OnGameOver;
    }

    public void SetHUDGemAdsButton()
    {
        Debug.Log("Ads :: HUD : Set Hud gems Ads");
        // The gem video button is shown only when all three hold: the network is reachable, the
        // plugin reports ads available, and the remote flag is on. Otherwise it is hidden.
        if (Application.internetReachability != NetworkReachability.NotReachable && meGameController.controller.pluginManager.videoAd.CheckAdsAvailable())
        {
            if(meRemoteDataController.instance.isRemoteVideoAdGemButtonEnabled)
            {
                Debug.Log("Ads :: Show Daily Gem Video Root ");
                worldHud.gemVideoRoot.SetActive(true);
            }
            else
            {
                Debug.Log("Ads :: HUD : Hide Daily Gem Video Root ");
                worldHud.gemVideoRoot.SetActive(false);
            }
            
        }
        else
        {
            Debug.Log("Ads :: HUD : Hide Daily Gem Video Root ");
            worldHud.gemVideoRoot.SetActive(false);            
        }
    }
    public void OnGemNetworkButton()
    {
        // Each guard returns early while another panel is open, so a tap does nothing rather than
        // opening an ad over that panel.
        if (UIRoot.root.comboShop.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.infopopup.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.tutorial.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.resultScreen.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.settings.root.activeSelf)
        {
            return;
        }
        // Offline: show popup entry 0 and hide the button, without asking the ad plugin.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIRoot.root.popups.infopopup.ShowGeneralInfo(0, UIRoot.root.popups.infopopup.popUpDataList[0].Title, UIRoot.root.popups.infopopup.popUpDataList[0].Descriptaion, "OK", null, null).Show();
            worldHud.gemVideoRoot.SetActive(false);
            return;
        }
        // Cleared before each request; the flag belongs to the video ad controller.
        meGameController.controller.pluginManager.videoAd.isAdsShow = false;
        if (meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.Gems))
        {
            Debug.Log("Ads :: HUD : Available");
            isAdShowAndroid = false;
            // The button is hidden while the ad is pending; VideoAdCallBackGems or
            // enablegemWatchAdButton shows it again.
            worldHud.gemVideoRoot.SetActive(false);
            UIRoot.root.popups.ActiveLoadingBar(true);
            // The reward callback is passed as a method name on the HUD GameObject, so renaming
            // VideoAdCallBackGems would stop rewards from arriving.
            meGameController.controller.pluginManager.videoAd.ShowRewardedAd(UIRoot.root.hud.gameObject, "VideoAdCallBackGems" , UIVideoRewardType.GEMS,string.Empty, "WorldMapHud_Screen",meGameController.controller.pluginManager.videoAd._RewardedAdUnitId_GEMS);
            // Fallback after 3 seconds: unless isAdShowAndroid has become true by then,
            // enablegemWatchAdButton reports the ad as unavailable and restores the button.
            Invoke("enablegemWatchAdButton",3);
        }
        else
        {
            // No ad: the loading bar stays up for 5 seconds, then HideLoadingBar replaces it with
            // the unavailable popup, entry 1.
            UIRoot.root.popups.ActiveLoadingBar(true);
            Invoke("HideLoadingBar",5);
            Debug.Log("Ads :: HUD : Not Available");
        }    
    }

    /// <summary>
    /// Timed fallback from OnGemNetworkButton. It always hides the loading bar; when
    /// isAdShowAndroid is false it also shows popup entry 1 and re-enables the gem video button.
    /// </summary>
    void enablegemWatchAdButton()
    {
        Debug.Log("is ad show android :-: " + isAdShowAndroid);
        if(isAdShowAndroid)
        {
            Debug.Log("is ad show androind return...");
            UIRoot.root.popups.ActiveLoadingBar(false);
            return;
        }
        Debug.Log("Ads :: isAdShowAndroid : "+ isAdShowAndroid);
        UIRoot.root.popups.ActiveLoadingBar(false);
        UIRoot.root.popups.infopopup.ShowGeneralInfo(0, UIRoot.root.popups.infopopup.popUpDataList[1].Title, UIRoot.root.popups.infopopup.popUpDataList[1].Descriptaion, "OK", null, null).Show();
        Debug.Log("Ads :: Ads not Available popup shown");
        worldHud.gemVideoRoot.SetActive(true);        
    }
    /// <summary>
    /// Runs 5 seconds after a gem ad was unavailable: hides the loading bar, shows popup entry 1
    /// and brings the button back for another try.
    /// </summary>
    void HideLoadingBar()
    {
        Debug.Log("Ads :: Hide Loading Bar from Hud......");
        UIRoot.root.popups.ActiveLoadingBar(false);
        UIRoot.root.popups.infopopup.ShowGeneralInfo(0, UIRoot.root.popups.infopopup.popUpDataList[1].Title, UIRoot.root.popups.infopopup.popUpDataList[1].Descriptaion, "OK", null, null).Show();
        worldHud.gemVideoRoot.SetActive(true);
    }
    public static UIHUD getInstance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Opens the daily popup only while dcOperationManager reports a running challenge; otherwise
    /// the tap is ignored.
    /// </summary>
    public void OnDailyChallengeShow()
    {
        if (dcOperationManager.instance.isDailyChallengeStart())
        {
            UIRoot.root.popups.dailyPopUp.Show();
        }
    }

    /// <summary>
    /// Game-over cleanup, in order: clear the red timer state, snapshot the slider into
    /// pNormalizedProgressValue and pMaxValue before zeroing it, stop the endless SmoothProgress
    /// loop, end any head start, and make the pause button usable again.
    /// </summary>
    void OnGameOver()
    {
        this.ingameHud.setTimerColorRed(false);
        this.pNormalizedProgressValue = ingameHud.starProgressBar.normalizedValue;
        this.pMaxValue = ingameHud.starProgressBar.maxValue;
        ingameHud.starProgressBar.value = 0f;
        if (progressCoroutine != null)
        {
            StopCoroutine(progressCoroutine);
        }
        progressCoroutine = null;
        this.StopHeadStart();
        UIRoot.root.hud.InteractPauseButton(true);
    }

    /// <summary>
    /// The pause menu opens only with at least 2 seconds on the clock. Outside InGame it passes
    /// only when time is exactly 2. Example: time 1.5 returns; time 40 in InGame pauses; time 40 in
    /// another state returns.
    /// </summary>
    public void onPauseButtonClicked()
    {
        if (UIRoot.root.tutorial.root.activeSelf)
        {
            return;
        }
        if (meGameController.controller.gameState != meGameController.GameState.InGame && ingameHud.time > 2)
        {
            return;
        }
        if (ingameHud.time < 2)
        {
            return;
        }
        UIRoot.root.popups.pausemenu.Show();
        meGameController.ChangeState(meGameController.GameState.Pause);
    }

    /// <summary>
    /// Toggles only the Button's interactable flag; the object stays visible.
    /// </summary>
    public void InteractPauseButton(bool value)
    {
        ingameHud.pauseButton.GetComponent<Button>().interactable = value;
    }

    /// <summary>
    /// Converts to seconds, for example (1, 30) gives 90. When a countdown is already running, only
    /// time is replaced, and the running loop reads the new value on its next frame.
    /// </summary>
    public void startTimer(int minutes, int seconds)
    {
        ingameHud.time = minutes * 60 + seconds;
        ingameHud.setProgressTimerLimit();
        if (!isRoutineStarted)
        {
            countDownCoroutine = StartCoroutine(ingameHud.startCountDown());
            this.isRoutineStarted = true;
        }
    }

    public void ResumeTimer()
    {
        // The running countdown is stopped through its stored handle before a new one starts.
        // isRoutineStarted is set to true here whatever its earlier value.
        if (countDownCoroutine != null)
        {
            StopCoroutine(countDownCoroutine);
        }
        countDownCoroutine = StartCoroutine(ingameHud.startCountDown());    
        this.isRoutineStarted = true;
    }
    /// <summary>
    /// Unlike the int overload, this sets the limit before assigning time, but a newly started
    /// countdown calls setProgressTimerLimit again with the new time. The first start also resets
    /// firstTrackOver and records the level length for isFirstTrackOver.
    /// </summary>
    public void startTimer(float totalTimeInSeconds)
    {
        ingameHud.setProgressTimerLimit();
        ingameHud.time = totalTimeInSeconds;
        if (!isRoutineStarted)
        {
            ingameHud.firstTrackOver = false;
            this.itotalTimeforLvl = totalTimeInSeconds;
            countDownCoroutine = StartCoroutine(ingameHud.startCountDown());
            this.isRoutineStarted = true;
        }
    }

    /// <summary>
    /// The coroutine handle is not kept; the loop ends by itself when time_headStart drops below
    /// 0.01.
    /// </summary>
    public void StartHeadStart()
    {
        ingameHud.headStartPanel.SetActive(true);
        StartCoroutine(ingameHud.startCountDown_HeadStart());
    }

    /// <summary>
    /// Zeroing time_headStart makes a running head-start loop take its exit branch on its next
    /// frame, which also hides the panel and effect.
    /// </summary>
    public void StopHeadStart()
    {
        mePowerUpController.getInstance.isHeadStart = false;
        ingameHud.headStartPanel.SetActive(false);
        ingameHud.headStartGreenEffect.SetActive(false);
        ingameHud.time_headStart = 0;
        StopCoroutine(ingameHud.startCountDown_HeadStart());
    }

    /// <summary>
    /// Starts the loop only once; later SetStarProgress calls just change progressValue, which the
    /// running loop reads every frame.
    /// </summary>
    public void StartSmoothProgress(float value)
    {
        if (progressCoroutine == null)
        {
            progressCoroutine = StartCoroutine(ingameHud.SmoothProgress(value));
        }       
    }
    /// <summary>
    /// Rebuilds the product list from the remote IAP JSON and fills each product's current and
    /// slashed prices by index. Any exception there is logged and swallowed, so the guards and the
    /// shop opening still run.
    /// </summary>
    public void OnCoinButton()
    {
        try
        {
            meIAPData.iapDaTa.allProduct = JsonUtility.FromJson<AllProducts>(meFireCompleteTask.Instance.remoteIapData);
            for (int i = 0; i < meIAPData.iapDaTa.allProduct.products.Count; i++)
            {
                meIAPData.iapDaTa.allProduct.products[i].iapValue = meIAPData.iapDaTa.GetProductPrice(i);
                meIAPData.iapDaTa.allProduct.products[i].iapSlashValue = meIAPData.iapDaTa.GetProductsSlashPrice(i);
            }
        }
        catch
        {
            Debug.Log("UIHUD iap error");
        }
        // Each active panel below blocks the shop from opening; none of these checks touch
        // canClickPlay.
        if (UIRoot.root.comboShop.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.coinOffer.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.infopopup.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.tutorial.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.gameQuitPanel.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.dailyRewardManager.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.outofSupplies.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.settings.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.infopopup.AnimationPrefeb.activeSelf)
        {
            return;
        }
        // Opens the shop with play blocked for 1 second; CanClickPlay reports the flag to callers.
        canClickPlay = false;
        Invoke("EnablePlayButton", 1);

        UIRoot.root.iapData.Show();
        UIRoot.root.iapData.OnCoinButtonClicked();
    }

    /// <summary>
    /// Same product refresh and guard chain as OnCoinButton, ending on the gems tab of the shop.
    /// </summary>
    public void OnGemsButton()
    {
        try
        {
            meIAPData.iapDaTa.allProduct = JsonUtility.FromJson<AllProducts>(meFireCompleteTask.Instance.remoteIapData);
            for (int i = 0; i < meIAPData.iapDaTa.allProduct.products.Count; i++)
            {
                meIAPData.iapDaTa.allProduct.products[i].iapValue = meIAPData.iapDaTa.GetProductPrice(i);
                meIAPData.iapDaTa.allProduct.products[i].iapSlashValue = meIAPData.iapDaTa.GetProductsSlashPrice(i);
            }
        }
        catch
        {
            Debug.Log("UIHUD iap error");
        }
        if (UIRoot.root.comboShop.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.coinOffer.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.infopopup.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.tutorial.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.gameQuitPanel.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.dailyRewardManager.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.outofSupplies.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.settings.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.infopopup.AnimationPrefeb.activeSelf)
        {
            return;
        }
        canClickPlay = false;
        Invoke("EnablePlayButton", 1);

        UIRoot.root.iapData.Show();
        UIRoot.root.iapData.OnGemsButtonClicked();
    }

    /// <summary>
    /// Same as OnCoinButton, with one more guard: players who bought unlimited life cannot open the
    /// supply shop.
    /// </summary>
    public void OnSupplyClick()
    {
        try
        {
            meIAPData.iapDaTa.allProduct = JsonUtility.FromJson<AllProducts>(meFireCompleteTask.Instance.remoteIapData);
            for (int i = 0; i < meIAPData.iapDaTa.allProduct.products.Count; i++)
            {
                meIAPData.iapDaTa.allProduct.products[i].iapValue = meIAPData.iapDaTa.GetProductPrice(i);
                meIAPData.iapDaTa.allProduct.products[i].iapSlashValue = meIAPData.iapDaTa.GetProductsSlashPrice(i);
            }
        }
        catch
        {
            Debug.Log("UIHUD iap error");
        }
        if (UIRoot.root.comboShop.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.coinOffer.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.infopopup.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.tutorial.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.gameQuitPanel.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.dailyRewardManager.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.outofSupplies.root.activeSelf)
        {
            return;
        }
        if (meGameController.playerDaya.isUnlimitedLifePurchased)
        {
            return;
        }
        if (UIRoot.root.popups.settings.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.infopopup.AnimationPrefeb.activeSelf)
        {
            return;
        }
        canClickPlay = false;
        Invoke("EnablePlayButton", 1);

        UIRoot.root.iapData.Show();
        UIRoot.root.iapData.OnSupplyButtonClicked();
    }

    void EnablePlayButton()
    {
        canClickPlay = true;
    }

    public bool CanClickPlay()
    {
        return canClickPlay;
    }

    /// <summary>
    /// Adds 100 gems through the second argument of UpdateCurrencyAndUI.
    /// </summary>
    public void AddGemsButton()
    {
        meGameController.UpdateCurrencyAndUI(0, 100, 0, 0);
    }

    /// <summary>
    /// Index 1 plays the coin animation, 2 the gem animation and 3 the supply animation; 4 and any
    /// other value do nothing.
    /// </summary>
    public void PlayFeedback(int index)
    {
        switch (index)
        {
            case 1:
                CoinFeedback();
                break;
            case 2:
                GemFeedback();
                break;
            case 3:
                SupplyFeedback();
                break;
            case 4:
                break;
        }
    }

    void CoinFeedback()
    {
        worldHud.PlayAnimation(worldHud.coinRoot);
    }
    void GemFeedback()
    {
        worldHud.PlayAnimation(worldHud.gemRoot);
    }
    void SupplyFeedback()
    {
        worldHud.PlayAnimation(worldHud.supplyRoot);
    }
    /// <summary>
    /// Delays the in-game coin icon animation by 0.2 seconds through Invoke.
    /// </summary>
    public void PlayInGameFeedback()
    {
        Invoke("IngameCoinFeedback", 0.2f);
    }
    void IngameCoinFeedback()
    {
        ingameHud.PlayAnimation(ingameHud.coinIcon);
    }

    /// <summary>
    /// Takes the one, two and three star coin values from LevelConfigure and hands them to
    /// setLineArrangemets.
    /// </summary>
    public void SetUIStars()
    {
        setLineArrangemets(LevelConfigure.getInstance.OneStarCoinsValue, LevelConfigure.getInstance.TwoStarCoinsValue, LevelConfigure.getInstance.ThreeStarCoinsValue);
    }

    /// <summary>
    /// Scales the maximum so the three-star value sits at 80% of the bar. Example: 400 gives
    /// 400*100 = 40000 as an int, then /80f = 500. The int product is computed before the float
    /// division.
    /// </summary>
    void setMaxProgressValue(int value)
    {
        pMaxProgressValue = value * 100 / 80f;
        ingameHud.starProgressBar.maxValue = value * 100 / 80f;
    }

    /// <summary>
    /// setMaxProgressValue must run first, so the handle positions are measured against the new
    /// maximum. Each line fill takes the x anchors the slider handle has when the bar is set to
    /// that star value, keeping y at 0 to 1. The bar is then returned to 0.
    /// </summary>
    public void setLineArrangemets(int firstStarValue, int secondStarValue, int thirdStarValue)
    {
        setMaxProgressValue(thirdStarValue);
        
        ingameHud.lineFills[0].GetComponent<RectTransform>().anchorMin = new Vector2(getLinePosition(firstStarValue).anchorMin.x, 0);
        ingameHud.lineFills[0].GetComponent<RectTransform>().anchorMax = new Vector2(getLinePosition(firstStarValue).anchorMax.x, 1);
        ingameHud.lineFills[1].GetComponent<RectTransform>().anchorMin = new Vector2(getLinePosition(secondStarValue).anchorMin.x, 0);
        ingameHud.lineFills[1].GetComponent<RectTransform>().anchorMax = new Vector2(getLinePosition(secondStarValue).anchorMax.x, 1);
        ingameHud.lineFills[2].GetComponent<RectTransform>().anchorMin = new Vector2(getLinePosition(thirdStarValue).anchorMin.x, 0);
        ingameHud.lineFills[2].GetComponent<RectTransform>().anchorMax = new Vector2(getLinePosition(thirdStarValue).anchorMax.x, 1);
        ingameHud.starProgressBar.value = 0;
    }

    /// <summary>
    /// Sets the slider value as a side effect; Unity's Slider moves its handle anchors to match,
    /// and those anchors are read back. The value is clamped to the slider's range.
    /// </summary>
    RectTransform getLinePosition(int value)
    {
        ingameHud.starProgressBar.value = value;
        return ingameHud.handleObj.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Resumes through the pause menu, then zeroes the clock, so the countdown's next InGame frame
    /// takes its time-over branch.
    /// </summary>
    public void RresetTime()
    {
        UIRoot.root.popups.pausemenu.onResumeButtonClicked();
        ingameHud.time = 0;
    }
    /// <summary>
    /// Handles the result of the gem ad. A finished ad grants the remote reward, or 1 gem when that
    /// value is 0 or less, and logs an analytics event. A skipped or cancelled ad only brings the
    /// button back. Any other status just hides the loading bar.
    /// </summary>
    public void VideoAdCallBackGems(meVideoAdcontroller.videoAdStatus status)
    {
        if (status == meVideoAdcontroller.videoAdStatus.ADD_FINISHED)
        {
            Debug.Log("Ads :: Inside VideoAdCallBackGem Check If Part");
            int levelId = 0;
            UIRoot.root.popups.ActiveLoadingBar(false);
            if(meRemoteDataController.instance.videoAdGemReward > 0)
            {
                meGameController.UpdateCurrencyAndUI(0, meRemoteDataController.instance.videoAdGemReward, 0, 0);
                meGameController.UpdateUI();
                UnityEngine.Debug.Log("Remote Config : VideoAD Gem Button gems reward collected");

                // levelId comes from the first cuisine whose next cuisine has no completed level.
                // Example: cuisine2 at 5 and cuisine3 at 0 gives 60 + 5 = 65. If cuisine4 is below
                // 0, levelId stays 0.
                if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
                {
                    levelId = meGameController.playerDaya.cuisine1MaxCompletedLevel;
                }
                else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
                {
                    levelId = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
                }
                else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
                {
                    levelId = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
                }
                else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
                {
                    levelId = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
                }

                // The fourth analytics argument carries the gem amount granted; the other amounts
                // are sent as "0".
                meAnalyticsManager.Instance.SetvideoAdsSuccessFulEvent(levelId.ToString(), "WorldMapHud_Screen", "0", meRemoteDataController.instance.videoAdGemReward.ToString(), "0", "0", "0");
            }
            else
            {
                // Fallback reward of 1 gem when the remote value is 0 or less; the same levelId
                // rules follow and the event reports "1".
                meGameController.UpdateCurrencyAndUI(0, 1,0, 0);
                meGameController.UpdateUI();
                UnityEngine.Debug.Log("Remote Config : VideoAD gem button Error");

                if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
                {
                    levelId = meGameController.playerDaya.cuisine1MaxCompletedLevel;
                }
                else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
                {
                    levelId = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
                }
                else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
                {
                    levelId = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
                }
                else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
                {
                    levelId = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
                }

                meAnalyticsManager.Instance.SetvideoAdsSuccessFulEvent(levelId.ToString(), "WorldMapHud_Screen", "0", "1", "0", "0", "0");
            }
        }

        else if (status == meVideoAdcontroller.videoAdStatus.ADD_SKIPED || status == meVideoAdcontroller.videoAdStatus.CANCLED)
        {
            // No reward; the button is shown again so the player can retry.
            UIRoot.root.hud.worldHud.gemVideoRoot.SetActive(true);
            UIRoot.root.popups.ActiveLoadingBar(false);
            Debug.Log(" Ads :: Ads Skipped : Not Rewarded UI_Hud");

        }

        else
        {
            UIRoot.root.popups.ActiveLoadingBar(false);
            UnityEngine.Debug.Log("Ads :: Inside VideoAdCallBackGem Check Else Part");
        }
    }
}

/// <summary>
/// Serializable group of world-map HUD references, edited in the inspector and held by
/// UIHUD.worldHud.
/// </summary>
[System.Serializable]
public class WorldMapHud : meUI.UIProperty
{
    public GameObject coinRoot;
    public GameObject supplyRoot;
    public GameObject gemRoot;
    public GameObject coinRef;
    public GameObject gemVideoRoot;
    public GameObject coinImage;
    public GameObject supplyImage;
    public GameObject gemImage;
    public GameObject gemVideoImage;
    public GameObject powerUpCollectRef;
    public Text txCoins;
    public Text txSupplies;
    public Text txGems;
    public Text txTimeSupplyReplnish;
    public Text dailyGemFeatureText;
    public Button btnCoin;
    public Button btnSupply;
    public Button btnGem;
    public Button dailyChallengeButton;
    public Button coinBtn;
    public Button supplyBtn;
    public Button gemBtn;
    public Button mainSupplyBtn;
    public GameObject simpleSupplyIcon;
    public GameObject upgradedSupplyIcon;
    public GameObject unlimitedSupplyIcon;
    public int coinss, gemcount;

    /// <summary>
    /// The supply count is blanked and its button disabled while unlimited life is owned. The icon
    /// blocks run in order, so the unlimited icon overrides the upgraded one when both purchases
    /// are owned.
    /// </summary>
    public void SetValues(int coins, int gems, int xp, int supplies, int xpLevel)
    {
        txCoins.text = string.Empty + coins;
        txGems.text = string.Empty + gems;
        if (meGameController.playerDaya.isUnlimitedLifePurchased)
        {
            txSupplies.text = string.Empty;
            btnSupply.gameObject.SetActive(false);
            mainSupplyBtn.interactable = false;
        }
        else
        {
            txSupplies.text = string.Empty + supplies;
        }        
        if (meGameController.playerDaya.isBaskedUpgradePurchased)
        {
            simpleSupplyIcon.SetActive(false);
            upgradedSupplyIcon.SetActive(true);
            unlimitedSupplyIcon.SetActive(false);
        }
        
        if(meGameController.playerDaya.isUnlimitedLifePurchased)
        {
            // Shows the restore toast once: the pref flips to 1, and it is skipped while the
            // supply purchase popup is showing.
            if(PlayerPrefs.GetInt("restorePurchaseValue") == 0 && !UIRoot.root.iapData.isSupplyPurchasePopupShow)
            {
                UIRoot.root.popups.restoreToast.Show();
                PlayerPrefs.SetInt("restorePurchaseValue", 1);
            }

            simpleSupplyIcon.SetActive(false);
            upgradedSupplyIcon.SetActive(false);
            unlimitedSupplyIcon.SetActive(true);
        }
    }
    /// <summary>
    /// Fires the "Play" trigger only if the target has an Animator and this HUD's root is active;
    /// otherwise it does nothing.
    /// </summary>
    public void PlayAnimation(GameObject tRoot)
    {
        if (tRoot.GetComponent<Animator>() && root.activeSelf)
        {
            tRoot.GetComponent<Animator>().SetTrigger("Play");
        }
    }
    public void enableHudButns(bool isactive)
    {
        btnCoin.interactable = isactive;
        btnSupply.interactable = isactive;
        btnGem.interactable = isactive;
        coinBtn.interactable = isactive;
        supplyBtn.interactable = isactive;
        gemBtn.interactable = isactive;
    }
}



/// <summary>
/// Serializable group of in-game HUD references and countdown state. Its coroutines are run by
/// UIHUD through StartCoroutine.
/// </summary>
[System.Serializable]
public class IngameHud : meUI.UIProperty
{
    public RectTransform progressHud;
    public RectTransform[] progressLine;
    public GameObject[] customerReferencePoint;
    public GameObject coinIcon;
    public GameObject[] starsFill;
    public GameObject pauseButton;
    public GameObject rushHourEffect;
    public GameObject headStartPanel;
    public Text headSrartTimerText;
    public GameObject headStartGreenEffect;
    public Text timerText;
    public Text customerCount;
    public GameObject timerBase;
    public Slider starProgressBar;
    public GameObject timerRoot;
    public GameObject[] lineFills;
    public GameObject handleObj;
    public RectTransform bar;
    public bool bpauseTimer;
    /// <summary>
    /// Remaining level seconds; startCountDown subtracts Time.deltaTime from it each InGame frame.
    /// </summary>
    public float time = 0;
    private int minutes;
    private int seconds;
    private float totaltime = 0;
    /// <summary>
    /// Makes ReportTimeOver fire once per countdown; setProgressTimerLimit resets it.
    /// </summary>
    private bool timerOnce = false;
    public bool isTimerPaused = false;
    /// <summary>
    /// Makes the rush audio start once when the clock first reaches 30 seconds or less.
    /// </summary>
    private bool isTimerWentToRed = false;
    private bool isTimerAfterFirst = false;
    public bool firstTrackOver = false;

    private float refVel = 0.0f;

    public float progressValue = 0;
    public float progressSpeed = 1.5f;
    public float time_headStart = 0;
    public int myIndex = 0;

    /// <summary>
    /// Width used to turn a star's coin value into the x position of its marker line.
    /// </summary>
    public float imageWidth = 267.07f;
    public float[] scales = new float[3];
    public float factor = 0.0f;

    /// <summary>
    /// Calls SetUIStars first so pMaxProgressValue is current. Example: 200 coins with a max of 500
    /// puts the marker at 0.4 * 267.07 = 106.83. coinsRequiredForStars needs at least
    /// progressLine.Length entries.
    /// </summary>
    public override void Show()
    {
        base.Show();
        UIRoot.root.hud.SetUIStars();
        for (int i = 0; i < progressLine.Length; i++)
        {
            progressLine[i].anchoredPosition = new Vector2((LevelConfigure.getInstance.currentLevel.coinsRequiredForStars[i] / UIRoot.root.hud.pMaxProgressValue) * imageWidth, progressLine[i].anchoredPosition.y);
        }
    }

    public void PlayAnimation(GameObject tRoot)
    {
        if (tRoot.GetComponent<Animator>() && root.activeSelf)
        {
            tRoot.GetComponent<Animator>().SetTrigger("Play");
        }
    }
    /// <summary>
    /// Count 2 lights starsFill 0 and 1; all three result-screen star effects are activated
    /// whatever the count.
    /// </summary>
    public void SetStarsObtained(int count)
    {
        for (int i = 0; i < 3; i++)
        {
            starsFill[i].SetActive(i < count);
            UIRoot.root.resultScreen.vfxStars[i].SetActive(true);
        }
    }

    /// <summary>
    /// Resets the once-only time-over flag, records the current time as the total and shows the red
    /// timer state; the countdown sets the colour again every frame.
    /// </summary>
    public void setProgressTimerLimit()
    {
        timerOnce = false;
        setTimerColorRed(true);
        totaltime = time;
    }

    public void UpdateRush()
    {
        meAudioController.Instance.StartInGameRush();
    }

    /// <summary>
    /// Runs every frame until the state becomes End, Menu or TutorialIngame, then clears
    /// isRoutineStarted. In other states, such as Pause, and during the trash tutorial, time is
    /// frozen. After the clock runs out it keeps looping without reporting again.
    /// </summary>
    public IEnumerator startCountDown()
    {
        setProgressTimerLimit();
        isTimerWentToRed = false;
        while (true)
        {
            if (meGameController.controller.gameState == meGameController.GameState.End || meGameController.controller.gameState == meGameController.GameState.Menu)
            {
                timerText.text = "00:00";
                setTimerColorRed(false);
                UIRoot.root.hud.isRoutineStarted = false;
                yield break;
            }
            else if (meGameController.controller.gameState == meGameController.GameState.TutorialIngame)
            {
                setTimerColorRed(false);
                UIRoot.root.hud.isRoutineStarted = false;
                yield break;
            }
            else if (!UIRoot.root.tutorial.isTrashTutorial && meGameController.controller.gameState == meGameController.GameState.InGame)
            {
                if (time >= 0.01)
                {
                    time -= Time.deltaTime;
                    // The cast applies to time before the integer division. Example: 125.7 becomes
                    // 125, giving 2 minutes and 5 seconds.
                    minutes = (int)time / 60;
                    seconds = (int)time % 60;
                    // Red from 30 seconds down. Example: 30.9 truncates to 30 and turns red, while
                    // 31.2 truncates to 31 and does not.
                    setTimerColorRed(minutes == 0 && !(seconds > 30));
                    if (minutes == 0 && seconds <= 30 && !isTimerWentToRed)
                    {
                        UpdateRush();
                        isTimerWentToRed = true;
                    }
                    timerText.text = minutes.ToString("D2") + ":" + seconds.ToString("D2");
                       
                }
                else if (!timerOnce)
                {
                    timerText.text = "00:00";
                    setTimerColorRed(false);
                    meGameController.controller.ReportTimeOver();
                    timerOnce = true;
                    isTimerWentToRed = false;
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Starts the middle music track once, when the given time plus SlowTrackSeconds drops below
    /// the level length. Example: length 120 and 30 slow seconds fire once time is below 90.
    /// </summary>
    public void isFirstTrackOver(float time)
    {
        if (!firstTrackOver && (time + meAudioController.Instance.SlowTrackSeconds) < UIRoot.root.hud.itotalTimeforLvl)
        {
            firstTrackOver = true;
            meAudioController.Instance.StartInGameMiddle();
        }
    }

    public void SetCustomerCount(int count)
    {
        customerCount.text = " "+count;
    }

    /// <summary>
    /// The customer text comes from the current level config. Example: 95 seconds shows "01:35".
    /// </summary>
    public void SetBeforeLevelStart(int customerC, int totalTime)
    {
        customerCount.text = " " + LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe;
        int minutes = (int)totalTime / 60;
        int seconds = (int)totalTime % 60;
        timerText.text = string.Empty + minutes.ToString("D2") + ":" + seconds.ToString("D2");
    }

    /// <summary>
    /// Clamps to the slider maximum before storing, so the bar width never passes its full size.
    /// </summary>
    public void SetStarProgress(float value)
    {
        if(value>starProgressBar.maxValue)
        {
            value = starProgressBar.maxValue;
        }
        progressValue = value;
        UIRoot.root.hud.StartSmoothProgress(value);
    }

    /// <summary>
    /// Never ends on its own; OnGameOver stops it. Each frame the width eases toward progressValue
    /// * 1095 / maxValue. Example: 250 of 500 targets 547.5, moving a fraction progressSpeed *
    /// deltaTime of the remaining gap.
    /// </summary>
    public IEnumerator SmoothProgress(float coinValue)
    {
        while (true)
        {            
            factor = progressValue * (1095 / starProgressBar.maxValue);
            progressHud.sizeDelta = new Vector2(Mathf.Lerp(progressHud.sizeDelta.x, factor, progressSpeed * Time.deltaTime), progressHud.sizeDelta.y);            
            yield return null;
        }
    }
    /// <summary>
    /// Called every frame by the countdown, so the animator's current state is checked first and a
    /// trigger fires only on a real change, not once per frame.
    /// </summary>
    public void setTimerColorRed(bool iscolored)
    {
        if (iscolored)
        {
            if (timerRoot.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Default"))
            {
                timerRoot.GetComponent<Animator>().SetTrigger("Play");
            }
            timerBase.SetActive(true);
            rushHourEffect.SetActive(true);
        }
        else
        {
            if (timerRoot.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("TimerAnim"))
            {
                timerRoot.GetComponent<Animator>().SetTrigger("Stop");
            }
            timerBase.SetActive(false);
            rushHourEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Counts down from PowerUpHeadStartTime. The green effect's Animator stays off until 5 seconds
    /// or less remain, and both panels hide when the loop exits. It writes the same minutes and
    /// seconds fields as startCountDown, which recomputes them before each use.
    /// </summary>
    public IEnumerator startCountDown_HeadStart()
    {
        time_headStart = meGameController.controller.PowerUpHeadStartTime;
        headStartGreenEffect.SetActive(true);
        headStartGreenEffect.GetComponent<Animator>().enabled = false;
        while (true)
        {
            if (time_headStart >= 0.01)
            {
                time_headStart -= Time.deltaTime;
                minutes = (int)time_headStart / 60;
                seconds = (int)time_headStart % 60;
                if (minutes == 0 && seconds <= 5)
                {
                    headStartGreenEffect.GetComponent<Animator>().enabled = true;
                }
                headSrartTimerText.text = minutes.ToString("D2") + ":" + seconds.ToString("D2");
            }
            else
            {
                headStartGreenEffect.SetActive(false);
                headStartPanel.SetActive(false);
                break;
            }
            yield return null;
        }
    }
}
