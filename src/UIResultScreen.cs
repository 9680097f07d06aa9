/*
 * Drives the end-of-level result panel. It fills a progress bar that lights up to three stars,
 * counts up the level's coins, saves the level's star and objective record, reports analytics and
 * then routes the player onward. A win enters through ShowWinScreen, which after 0.2s runs
 * WinActions; that calls Show to read the coin counter and lay out the bar, then
 * SetLevelEndScreenData to save results and start the StartRewardsCounter coroutine, while Update
 * advances the bar each frame. An optional rewarded video grants the level's coin total again
 * through OnDoubleReward, VideoAdCallBackDouble and AddDoubleRewardScore, guarded by the
 * isGivingDoubleReward flags. The next, lose-next, restart and home handlers reset bar state,
 * rCoins and rSupply so the panel can be shown again.
 */
using System.Collections;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIResultScreen : UIBaseProperty
{
    /// <summary>
    /// Chooses where CoinToHUD and CoinToHUDResult launch coin effects from: WinReward from the
    /// reward box, VideoReward from the coin reward row; None launches no effect but still plays
    /// the coin sound.
    /// </summary>
    private enum CoinRewardType
    {
        None,
        WinReward,
        VideoReward,
    }

    /// <summary>
    /// Reset to None in each Show; Update sets WinReward on the third star and AddDoubleRewardScore
    /// sets VideoReward before PlayFeedbackVFX.
    /// </summary>
    CoinRewardType coinRewardType;

    public float progressImageSpeed = 1.5f;
    public GameObject[] starsTouch;
    public GameObject[] stars;
    public GameObject[] vfxStars;
    public GameObject[] starEffects;
    public RectTransform[] starLineFills;

    public RectTransform[] starLineFillsLose;
    public GameObject supplyRewardObject;
    public GameObject coinsRewardObject;
    public GameObject gameWinObject;
    public GameObject gameLoseObject;
    public GameObject chestBoxObject;
    public GameObject chestBoxEff;
    public GameObject homeButton;
    public GameObject replayButtonObject;
    public GameObject nextButtonObject;
    public SkeletonGraphic chestGraphics;
    public Animator potAnim;
    public GameObject potVfx;
    public SkeletonAnimation[] confetti;
    public GameObject fireWorks;
    public UIRewards Re_coins;
    public UIRewards Re_coins_Lose;
    public UIRewards Re_supply;
    public GameObject reward2XButton;
    public Text txLevelNumber;
    public Text txLevelNumberLose;
    [SerializeField]
    private Text reward2Xvalue;
    public SkeletonGraphic priyaWinAnim;
    public SkeletonGraphic priyaLoseAnim;
    public float starAppearanceTime = 0.4f;
    public float speed = 5f;

    public Text coinsEarned;
    public Text coinsEarned_Lose;
    public Text tipsEarned;
    public Text tipsEarned_Lose;
    public Text coinsTxt;
    public Text coinsTxt_Lose;
    /// <summary>
    /// Bar width at which Update stops filling; Show overwrites this default each time, and the
    /// next and restart handlers set it to 0.
    /// </summary>
    public float maxVal = 1007f;
    /// <summary>
    /// Width added to the bar on each frame while isPBFill is set, so the fill speed follows the
    /// frame rate; at 0.1 per frame a marker at x = 300 is reached after about 3000 frames.
    /// </summary>
    public float increamentVal = 0.1f;
    /// <summary>
    /// Marker x positions of the three stars on the bar, filled in Show; Update never lights a star
    /// whose entry is 0.
    /// </summary>
    public float[] scales = new float[3];
    public GameObject progressImage;
    public GameObject progressImage_Lose;
    public Text timeLeft;
    public Text timeLeft_lose;
    public Text customerServed;
    public Text customerServed_lose;
    private int coinsWithoutTip;
    private int totalCoins;
    private int tips;
    private string totalcustomerServed_Lose;
    public int totalNoOfCustomersToServe;
    private int totalRewardedCoins;
    public Animator[] starAnims = new Animator[3];
    private int coinsWithoutChestReward;
    private Text reward2XText;
    private int adtext;
    private int reward;

    public UIAnimate loseNavigations;
    Coroutine rewardRoutine;

    public GameObject recommendedNotification;
    /// <summary>
    /// Counts and amount of trashed food for this level; SetLevelEndScreenData reports both and
    /// then clears them to 0.
    /// </summary>
    public int foodTrashCount;
    public int foodTrashAmount;

    //-- for coin feedback
    public SkeletonGraphic videoClapper;
    public GameObject vfxHoliLevelWin;

    private int supplyRewarded;
    private int coinsRewarded;
    public GameObject rewardBox;
    public GameObject rewardBoxReferance;
    /// <summary>
    /// When set, Show enables the reward box image and Update pays the objective bonus as the third
    /// star lights.
    /// </summary>
    public bool isRewardActive;
    private bool LevelSucessHoli;
    /// <summary>
    /// Index into starEffects that DisableEffects hides next; ResultStarsDisplay resets it to 0.
    /// </summary>
    private int starIndex;
    /// <summary>
    /// Cleared by AddDoubleRewardScore before each count-up and set by StartNextCounter; the
    /// coroutine polls it every 0.3s and waits until it turns true.
    /// </summary>
    private bool Activate;
    /// <summary>
    /// The bar fill; Update sets its sizeDelta.x to curVal.
    /// </summary>
    public RectTransform myRect;
    /// <summary>
    /// Next star, 0 to 2, whose marker Update tests; 3 means all three markers have been passed.
    /// </summary>
    public int myIndex;

    /// <summary>
    /// Called when the reward count-up ends for a run with a 2x offer; clears the giving flag,
    /// marks the offer as showing and makes the daily challenge button pressable again.
    /// </summary>
    public void ShowRewardDoubles()
    {
        isGivingDoubleReward = false;
        isDoubleRewardShowing = true;
        UIRoot
            .root
            .dailyChallange
            .DailyChallangebutton
            .interactable = true;
    }

    /// <summary>
    /// Runs the 2x reward offer: hides its button and locks the navigation buttons, then either
    /// requests a rewarded video or logs a failure event and shows an info popup.
    /// </summary>
    public void OnDoubleReward()
    {
        reward2XButton.SetActive(false);
        isDoubleRewardShowing = false;
        isGivingDoubleReward = false;
        isGivingDoubleRewardDone = false;
        ChangeInteractable(false);

        // Player level for analytics, built from the per-cuisine maximum completed levels: with
        // cuisine 2 at 5 and cuisine 3 at 0 the second branch gives 60 + 5 = 65.
        int playerLvl = 0;
        if(meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
        {
            playerLvl = meGameController.playerDaya.cuisine1MaxCompletedLevel;
        }
        else if(meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
        {
            playerLvl = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
        }
        else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
        {
            playerLvl = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
        }
        else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
        {
            playerLvl = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
        }

        if (meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.TwoX))
        {
            // The outcome arrives later through VideoAdCallBackDouble, which is passed here by
            // name as a string, so a rename has to change both; the buttons are unlocked right
            // after the request.
            meGameController
            .controller
            .pluginManager
            .videoAd
            .ShowRewardedAd(
                 gameObject,
                    "VideoAdCallBackDouble",
                    UIVideoRewardType.DOUBLE_REWARD,
                    playerLvl.ToString(),
                    "Result_Screen",
                    meGameController.controller.pluginManager.videoAd._RewardedAdUnitId_2X);
            ChangeInteractable(true);
        }
        else
        {
            // Same player level formula as above, used for the failure event.
            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
            {
                playerLvl = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                playerLvl = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {
                playerLvl = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
                playerLvl = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
            }
            meAnalyticsManager.Instance.SetvideoAdFailedEvent(playerLvl.ToString(), "Result_Screen");

            // Uses the second entry of popUpDataList, so the list needs at least two entries.
            UIRoot.root.popups.infopopup.ShowGeneralInfo(0, UIRoot.root.popups.infopopup.popUpDataList[1].Title, UIRoot.root.popups.infopopup.popUpDataList[1].Descriptaion, "OK").Show();
            ChangeInteractable(true);
        }
    }

    /// <summary>
    /// Enables or disables replay, next and home together; in Northen with iMaxLevelSuccessPlayed()
    /// below 2, home stays non-interactable whatever value is passed.
    /// </summary>
    private void ChangeInteractable(bool value)
    {
        replayButtonObject.GetComponent<Button>().interactable = value;
        nextButtonObject.GetComponent<Button>().interactable = value;
        if (meGameController.CurrentCusine == EnumCusine.Northen &&
            meGameController.controller.iMaxLevelSuccessPlayed() < 2)
        {
            homeButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            homeButton.GetComponent<Button>().interactable = value;
        }
    }

    /// <summary>
    /// Receives the outcome of the 2x video. Finished pays the reward; skipped or cancelled logs an
    /// event and shows the 2x button again so it can be retried; any other status clears the reward
    /// flags.
    /// </summary>
    public void VideoAdCallBackDouble(meVideoAdcontroller.videoAdStatus status)
    {
        if (status == meVideoAdcontroller.videoAdStatus.ADD_FINISHED)
        {
            ChangeInteractable(true);
            AddDoubleReward();
        }
        else if (status == meVideoAdcontroller.videoAdStatus.ADD_SKIPED || status == meVideoAdcontroller.videoAdStatus.CANCLED)
        {
            int playerLvl = 0;
            if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
            {
                playerLvl = meGameController.playerDaya.cuisine1MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
            {
                playerLvl = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
            {
                playerLvl = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
            }
            else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
            {
                playerLvl = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
            }
            meAnalyticsManager.Instance.SetvideoAdsCancelledEvent(playerLvl.ToString(), "Result_Screen");

            ChangeInteractable(true);
            reward2XButton.SetActive(true);
        }
        else
        {
            isDoubleRewardShowing = false;
            isGivingDoubleReward = false;
            isGivingDoubleRewardDone = false;
            ChangeInteractable(true);
        }
    }

    /// <summary>
    /// isGivingDoubleReward must be set before OnRewardWithDouble, which starts the payout only
    /// when that flag is true.
    /// </summary>
    private void AddDoubleReward()
    {
        isGivingDoubleRewardDone = false;
        isGivingDoubleReward = true;
        OnRewardWithDouble();
        isDoubleRewardShowing = false;
    }

    /// <summary>
    /// Prepares the panel: reads the coin counter into totalCoins, tips and coinsWithoutTip, fills
    /// the lose texts, lays out the star markers and schedules the bar fill. WinActions calls it
    /// before SetLevelEndScreenData, which reuses these totals.
    /// </summary>
    public override void Show()
    {
        UIRoot
            .root
            .hud
            .worldHud
            .gemVideoRoot
            .SetActive(false);
        potVfx.SetActive(false);

        // The 2x button is shown only when a 2x video can be played right now.
        if (meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.TwoX))
        {
            reward2XButton.SetActive(true);
        }
        else
        {
            reward2XButton.SetActive(false);
        }

        if (isRewardActive)
        {
            rewardBox.GetComponent<Image>().enabled = true;
        }
        else
        {
            rewardBox.GetComponent<Image>().enabled = false;
        }

        coinRewardType = CoinRewardType.None;
        // Navigation buttons stay hidden until StartRewardsCounter calls EnableButton(true).
        EnableButton(false);
        // Coins without tips: 250 coins of which 40 are tips gives 210; a negative result is
        // clamped to 0 below.
        coinsWithoutTip = MeCoinCounter.getCurrentCoins() - MeCoinCounter.getCurrentTips();
        totalCoins = MeCoinCounter.getCurrentCoins();
        tips = MeCoinCounter.getCurrentTips();

        totalNoOfCustomersToServe = meCustomerGenerator.CGenerator.getTotalNumberOfCustomerApperd();
        totalcustomerServed_Lose = LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe.ToString();
        if(meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            vfxHoliLevelWin.SetActive(false);
        }

        UIRoot.root.backGround.SetActive(false);
        base.Show();
        meGameController.controller.DoBlur(true);
        PlayNavigation();

        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            vfxHoliLevelWin.SetActive(false);
        }

        UIRoot.root.backGround.SetActive(false);
        base.Show();
        rewardBox.gameObject.SetActive(true);
        meGameController.controller.DoBlur(true);
        PlayNavigation();

        // When trashVal exceeds the coin total, the total shown and later granted is 0, for
        // example 20 coins with a trashVal of 30; otherwise totalCoins is left as read.
        if (totalCoins - UIFeedback.Instance.trashVal < 0)
        {
            totalCoins = 0;
        }
        if (coinsWithoutTip < 0)
        {
            coinsWithoutTip = 0;
        }

        txLevelNumber.text = "LEVEL " + meGameController.CuisineInfo.currentLevel;
        txLevelNumberLose.text = "LEVEL " + meGameController.CuisineInfo.currentLevel;

        isGivingDoubleRewardDone = false;
        coinsTxt_Lose.text = string.Empty + coinsWithoutTip;
        tipsEarned_Lose.text = string.Empty + tips;
        coinsEarned_Lose.text = string.Empty + totalCoins;
        customerServed_lose.text = totalcustomerServed_Lose.ToString() + "/" + totalNoOfCustomersToServe.ToString();

        meCustomerGC.RecycleCustomer();
        // The bar starts filling 0.8s later, when StartPB sets isPBFill; maxVal and scales are set
        // below before that happens.
        Invoke("StartPB", 0.8f);
        // The fill stops at the level's coins on the star markers' scale below, so the bar ends
        // past exactly the stars earned.
        maxVal = UIRoot.root.hud.ingameHud.progressValue / UIRoot.root.hud.pMaxValue * 1007f;
        // Lights the touch markers for the stars earned so far.
        SetStarsObtained(MeCoinCounter.GetStarsValue());
        // Each marker's x is its star's coin requirement scaled the same way as maxVal, so a
        // requirement equal to pMaxValue sits at 1007.
        for (int i = 0; i < starLineFills.Length; i++)
        {
            starLineFills[i].anchoredPosition = new Vector2(LevelConfigure.getInstance.currentLevel.coinsRequiredForStars[i] / UIRoot.root.hud.pMaxValue * 1007f, starLineFills[i].anchoredPosition.y);
            // The star lights when the filling bar reaches its marker.
            scales[i] = starLineFills[i].anchoredPosition.x;
        }

        // The lose bar's markers take the same x positions as the win bar's.
        for (int i = 0; i < starLineFillsLose.Length; i++)
        {
            starLineFillsLose[i].anchoredPosition = new Vector2(LevelConfigure.getInstance.currentLevel.coinsRequiredForStars[i] / UIRoot.root.hud.pMaxValue * 1007f, starLineFills[i].anchoredPosition.y);
        }

        UIRoot.root.hud.worldHud.gemRoot.SetActive(false);
        UIRoot.root.hud.worldHud.supplyRoot.SetActive(false);
        UIRoot.root.hud.worldHud.coinRoot.transform.localPosition = new Vector3(-310, 0, 0);
    }

    /// <summary>
    /// Set by StartPB and cleared by Update once curVal reaches maxVal.
    /// </summary>
    public bool isPBFill;
    /// <summary>
    /// Current bar width; the next and restart handlers set it back to 0.
    /// </summary>
    public float curVal = 0;
    /// <summary>
    /// Invoked from Show after 0.8s; Update does the filling.
    /// </summary>
    private void StartPB()
    {
        isPBFill = true;
    }

    /// <summary>
    /// Shows or hides home, replay and next; in Northen with fewer than 2 successful levels, home
    /// may be shown but stays non-interactable.
    /// </summary>
    void EnableButton(bool isActive)
    {
        if (meGameController.CurrentCusine == EnumCusine.Northen &&
            meGameController.controller.iMaxLevelSuccessPlayed() < 2)
        {
            homeButton.SetActive(isActive);
            homeButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            homeButton.SetActive(isActive);
        }

        replayButtonObject.SetActive(isActive);
        nextButtonObject.SetActive(isActive);
    }

    /// <summary>
    /// Lights the first count touch markers: count 2 shows entries 0 and 1 and hides 2. starsTouch
    /// needs at least 3 entries.
    /// </summary>
    public void SetStarsObtained(int count)
    {
        for (int i = 0; i < 3; i++)
        {
            starsTouch[i].SetActive(i < count);
        }
    }

    /// <summary>
    /// Passes the current star count to the in-game HUD.
    /// </summary>
    public void SetStars()
    {
        UIRoot.root.hud.ingameHud.SetStarsObtained(MeCoinCounter.GetStarsValue());
    }

    /// <summary>
    /// Pops the first UIAnimate found under this panel, if there is one.
    /// </summary>
    void PlayNavigation()
    {
        UIAnimate animator = GetComponentInChildren<UIAnimate>();
       
        if (animator != null)
        {
            animator.PopButton();
        }
    }

    /// <summary>
    /// Re-shows the panel root with all three star effects and the pot effect turned off.
    /// </summary>
    public void ShowRoot()
    {

        vfxStars[0].SetActive(false);
        vfxStars[1].SetActive(false);
        vfxStars[2].SetActive(false);
        potVfx.SetActive(false);
        Debug.Log("show root here.............-------------===============");
        UIRoot.root.backGround.SetActive(false);

        base.ShowRoot();
        meGameController.controller.DoBlur(true);
        PlayNavigation();
    }

    /// <summary>
    /// Hides only the root and brings the background back; the panel's state is kept for a later
    /// ShowRoot.
    /// </summary>
    public void TempHide()
    {
        root.SetActive(false);
        UIRoot.root.backGround.SetActive(true);
    }

    /// <summary>
    /// Hide and HideRoot restore the background and unlock the navigation buttons after hiding.
    /// </summary>
    public void Hide()
    {
        base.Hide();
        meGameController.controller.DoBlur(true);
        UIRoot.root.backGround.SetActive(true);
        ChangeInteractable(true);
    }
    public void HideRoot()
    {
        base.HideRoot();
        meGameController.controller.DoBlur(true);
        UIRoot.root.backGround.SetActive(true);
        ChangeInteractable(true);
    }

    /// <summary>
    /// Entry point for the level end; ignored unless the game is in the in-game state, and
    /// WinActions later moves it to End.
    /// </summary>
    public void ShowWinScreen()
    {

        if (!meGameController.controller.isGameStateInGame())
        {
            return;
        }

        Invoke("WinActions", 0.2f);

        priyaWinAnim.AnimationState.SetAnimation(0, "Idel", true);
        // Unlocks the HUD coin, supply and gem buttons and the daily challenge button.
        LoseNavigation(true);

        // For the special event cuisine, sets the HoliLevelCompleted preference to 0 and plays the
        // win effect and sound after 0.8s.
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            PlayerPrefs.SetInt("HoliLevelCompleted", 0);
            Invoke(nameof(PlayLevelWinEffect), 0.8f);
        }
    }

    private void PlayLevelWinEffect()
    {
        vfxHoliLevelWin.SetActive(true);
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.levelCompletionScreen, false);
    }

    /// <summary>
    /// Order matters: Show must run before SetLevelEndScreenData, which reads the totalCoins, tips
    /// and coinsWithoutTip that Show sets.
    /// </summary>
    void WinActions()
    {
        meGameController.ChangeState(meGameController.GameState.End);

        Show();
        // A trash tutorial still running is force-finished at level end.
        if (UIRoot.root.tutorial.isTrashTutorial)
        {
            UIRoot.root.tutorial.ForceFinishTutorial();
            UIRoot.root.tutorial.isTrashTutorial = false;
        }
        int stars = MeCoinCounter.GetStarsValue();

        // Daily tasks: any stars count toward earnStars, and exactly 3 stars also count for
        // earn3Stars.
        if (stars >= 1)
        {
            AssignTask.instance.checkDailyTask(DailyTaskName.earnStars, stars);
        }

        if (stars == 3)
        {
            AssignTask.instance.checkDailyTask(DailyTaskName.earn3Stars);
        }

        // Zero stars is a loss: the lose group is shown and loseNavigations pops its buttons
        // instead of the staggered win sequence.
        IsGameWin(stars > 0);

        if (stars == 0)
        {
            loseNavigations.PopButton();
        }
        NavigationButtonState(false, 0);
        SetLevelEndScreenData();
    }

    /// <summary>
    /// Shows the win or the lose group and plays the matching end sound.
    /// </summary>
    void IsGameWin(bool isWin)
    {
        gameWinObject.SetActive(isWin);
        gameLoseObject.SetActive(!isWin);
        if (isWin)
        {
            meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiGameEnd, false);
        }
        else
        {
            meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiGameLose, false);
        }
    }

    /// <summary>
    /// With 0 stars returns at once, leaving the lose buttons from loseNavigations; otherwise sets
    /// the HUD buttons and starts the button pop-in for the current cuisine.
    /// </summary>
    void NavigationButtonState(bool activate, int stars)
    {
        if (stars == 0)
        {
            return;
        }
        LoseNavigation(activate);


        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            StartCoroutine(Holi_ButtonSequence(activate));
        }
        else
        {
            StartCoroutine(ButtonSequence(activate));
        }
    }

    /// <summary>
    /// Pops home, replay and next 0.3s apart, so next appears 0.9s after the start; home stays
    /// non-interactable under the Northen early-level rule.
    /// </summary>
    IEnumerator ButtonSequence(bool active)
    {
        yield return new WaitForSeconds(.3f);
        homeButton.SetActive(true);
        if (meGameController.CurrentCusine == EnumCusine.Northen &&
            meGameController.controller.iMaxLevelSuccessPlayed() < 2)
        {
            homeButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            homeButton.GetComponent<Button>().interactable = true;
        }

        yield return new WaitForSeconds(.3f);
        replayButtonObject.SetActive(true);
        replayButtonObject.GetComponent<Button>().interactable = true;
        yield return new WaitForSeconds(.3f);

        nextButtonObject.SetActive(true);
        nextButtonObject.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Special event version: sets the 2x label to double rCoins (150 shows 300), then after 0.3s
    /// shows only the next button.
    /// </summary>
    IEnumerator Holi_ButtonSequence(bool active)
    {
        reward2Xvalue.text = (rCoins * 2).ToString();
        yield return new WaitForSeconds(.3f);

        nextButtonObject.SetActive(active);
        nextButtonObject.GetComponent<Button>().interactable = true;
        nextButtonObject.GetComponent<Animator>().SetTrigger("Pop");
    }

    /// <summary>
    /// Runs two per-frame animations: the count-up driven by Counter while isUpdateCounter is set,
    /// and the bar fill while isPBFill is set.
    /// </summary>
    void Update()
    {
        if (isUpdateCounter)
        {
            // Once Counter reports the value within 1 of its target, counting stops and min starts
            // again from 0.
            bool IschangedOrNot = Counter();
            if (!IschangedOrNot)
            {
                isUpdateCounter = false;
                startFrom = rCoin;
                min = 0;
            }
        }

        if (isPBFill)
        {
            curVal += increamentVal;
            myRect.sizeDelta = new Vector2(curVal, myRect.sizeDelta.y);
            potVfx.SetActive(false);
            // Stars light in order; each frame tests only the next marker, so one frame lights at
            // most one star.
            if (myIndex < 3)
            {
                // A zero marker counts as unset and is never lit, which is also the state the
                // reset handlers leave scales in.
                if (scales[myIndex] != 0 &&
                    curVal >= scales[myIndex])
                {
                    starsTouch[myIndex].GetComponent<Image>().enabled = true;
                    stars[myIndex].SetActive(true);
                    vfxStars[myIndex].SetActive(true);
                    myIndex++;
                    reward = LevelConfigure.getInstance.currentLevel.levelBojectiveBonusAmount;

                    // The objective bonus is paid here only when the third marker is passed,
                    // lvlData.levelStars is at least 3 and isRewardActive is set; it adds
                    // levelBojectiveBonusAmount coins and schedules five coin flights between 0.6s
                    // and 1.1s.
                    if (myIndex >= 3 && lvlData.levelStars >= 3)
                    {
                        if (isRewardActive)
                        {
                            coinRewardType = CoinRewardType.WinReward;
                            meGameController.UpdateCurrencyAndUI(reward, 0, 0, 0);
                            potAnim.SetTrigger("In");
                            Invoke("CoinToHUDResult", .6f);
                            Invoke("CoinToHUDResult", .8f);
                            Invoke("CoinToHUDResult", .9f);
                            Invoke("CoinToHUDResult", 1f);
                            Invoke("CoinToHUDResult", 1.1f);
                        }
                    }
                }
            }
        }
        // Stops the fill once the width reaches maxVal; Show sets maxVal before StartPB's delay
        // ends, so a reset value of 0 does not cut the new fill short.
        if(curVal >= maxVal)
        {
            isPBFill = false;
        }
    }

    /// <summary>
    /// Records the result. For the special event cuisine it hands off to setLevelEndDataForHoli;
    /// otherwise it closes tutorials, starts the stars and reward coroutines, saves the level
    /// record, raises the cuisine's max completed level, sends analytics, grants totalCoins and
    /// saves.
    /// </summary>
    public void SetLevelEndScreenData()
    {
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            setLevelEndDataForHoli();
            return;
        }

        Debug.Log("@@ ** @@ ** @@ Tutorial Cuisine 1 level 1 Tutorial complete Check");

        // Only one tutorial flag is closed per call; paneer is checked before chicken.
        if (UIRoot.root.tutorial.isPaneerTutorial)
        {
            Debug.Log("@@ ** @@ ** @@ Tutorial Cuisine 1 level 1 Tutorial complete ");

            meAnalyticsManager.Instance.setScreenEvent(Screens.Level1_Tutorial_Complete);
            UIRoot.root.tutorial.isPaneerTutorial = false;
        }

        else if (UIRoot.root.tutorial.isChickenTutorial)
        {
            Debug.Log("@@ ** @@ ** @@ Tutorial Cuisine 1 level 2 Tutorial complete");

            meAnalyticsManager.Instance.setScreenEvent(Screens.Level2_Tutorial_Complete);
            UIRoot.root.tutorial.isChickenTutorial = false;
        }

        UIRoot.root.preLevelSelect.powerBlock.deActivate();
        bool isFirstTime = false;
        lvlData = new PlayerData.Level();
        lvlData = meGameController
            .controller
            .GetLevelData(LevelConfigure.getInstance.currentLevel.levelNumber);
        //  if first time
        if (lvlData.levelStars == 0)
        {
            isFirstTime = true;
        }
        int starscurrnt = MeCoinCounter.GetStarsValue();
        // Stars gained over the saved record, floored at 0: 2 saved and 3 earned gives 1; 3 saved
        // and 1 earned gives 0.
        int starsprevious = starscurrnt - lvlData.levelStars;
        if (starsprevious < 0)
        {
            starsprevious = 0;
        }
        bool isLevelSucess = starscurrnt > 0;
        StartCoroutine(ResultStarsDisplay(starscurrnt)); 

        bool isThreeStars = starscurrnt == 3;
        // The objective bonus is offered only the first time 3 stars are reached, and a completed
        // objective stays completed on later runs.
        bool isGiveReward = isThreeStars && !lvlData.isLevelObjCompleted;
        bool isObjectiveCompleted = isThreeStars || lvlData.isLevelObjCompleted;
        ShowAndGiveReward(isGiveReward,
            starscurrnt,
            lvlData.levelStars,
            isLevelSucess);

        PlayerData.Level _lv = new PlayerData.Level();
        _lv.levelNumber = lvlData.levelNumber;
        _lv.isLevelObjCompleted = isObjectiveCompleted;
        // The saved star count only rises: 2 saved and 3 earned saves 3; 3 saved and 1 earned
        // keeps 3.
        _lv.levelStars = starsprevious > 0 ? starscurrnt : lvlData.levelStars;
        meGameController.controller.SaveLevelData(_lv);
        string powerups = "NONE";

        string customersServed = meCustomerGenerator.CGenerator.getTotalNumberOfCustomerServed().ToString();
        string noofTotalServedCustomer = meCustomerGenerator.CGenerator.getTotalNumberOfCustomerServedWithHighPations().ToString();
        string noofMedServedCustomer = meCustomerGenerator.CGenerator.getTotalNumberOfCustomerServedWithMedPations().ToString();
        string avgServingTimeWithDrinks = meCustomerGenerator.CGenerator.GetAverageServeTimeWithdrinks().ToString();
        string avgServingTimeWithOutDrinks = meCustomerGenerator.CGenerator.GetAverageServeTimeWithoutdrinks().ToString();

        if (isLevelSucess)
        {
            // The no-burn and no-trash daily tasks count only on a win.
            if(meAnalyticsManager.Instance.ItemBurenCount == 0) 
             {
                AssignTask.instance.checkDailyTask(DailyTaskName.burnNoItem);
             }

            if (meAnalyticsManager.Instance.ItemTrashCount == 0)
             {
                AssignTask.instance.checkDailyTask(DailyTaskName.trashNoItem);
            }

            meAnalyticsManager.Instance.SetWins(((int)meGameController.CurrentCusine).ToString(), lvlData.levelNumber.ToString());
        }
        else
        {
            meAnalyticsManager.Instance.SetLosses(((int)meGameController.CurrentCusine).ToString(), lvlData.levelNumber.ToString());
        }

        meAnalyticsManager.Instance.sendProLevelData((int)meGameController.CurrentCusine, lvlData.levelNumber);
        // Each of the three IAPString statements in this method prepends one underscore, so a full
        // pass adds three.
        meGameController.playerDaya.IAPString = "_" + meGameController.playerDaya.IAPString;

        // Only the played cuisine's max completed level is raised; in Northen, levels 1 to 12 also
        // log a completion event, and only when the level raises the record.
        switch (meGameController.CurrentCusine)
        {
            case EnumCusine.Northen:

                if (meGameController.playerDaya.cuisine1MaxCompletedLevel < lvlData.levelNumber)
                {
                    meGameController.playerDaya.cuisine1MaxCompletedLevel = lvlData.levelNumber;
                    switch (lvlData.levelNumber)
                    {
                        case 1:
                            Debug.Log("Analytic :: Screens.Completed_Level_1");
                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_1);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_1.Value);

                            break;

                        case 2:
                            Debug.Log("Analytic :: Screens.Completed_Level_2");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_2);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_2.Value);


                            break;


                        case 3:
                            Debug.Log("Analytic :: Screens.Completed_Level_3");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_3);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_3.Value);
                            break;

                        case 4:
                            Debug.Log("Analytic :: Screens.Completed_Level_4");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_4);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_4.Value);
                            break;


                        case 5:
                            Debug.Log("Analytic :: Screens.Completed_Level_5");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_5);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_5.Value);
                            break;


                        case 6:
                            Debug.Log("Analytic :: Screens.Completed_Level_6");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_6);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_6.Value);
                            break;

                        case 7:
                            Debug.Log("Analytic :: Screens.Completed_Level_7");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_7);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_7.Value);
                            break;


                        case 8:
                            Debug.Log("Analytic :: Screens.Completed_Level_8");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_8);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_8.Value);
                            break;

                        case 9:
                            Debug.Log("Analytic :: Screens.Completed_Level_9");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_9);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_9.Value);
                            break;

                        case 10:
                            Debug.Log("Analytic :: Screens.Completed_Level_10");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_10);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_10.Value);
                            break;

                        case 11:
                            Debug.Log("Analytic :: Screens.Completed_Level_11");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_11);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_11.Value);
                            break;

                        case 12:
                            Debug.Log("Analytic :: Screens.Completed_Level_12");

                            meAnalyticsManager.Instance.setScreenEvent(Screens.Completed_Level_12);
                            meAnalyticsManager.Instance.LogFacebookEvent(Screens.Completed_Level_12.Value);
                            break;
                    }
                }
                break;
            case EnumCusine.Southern:
                if (meGameController.playerDaya.cuisine2MaxCompletedLevel < lvlData.levelNumber)
                {
                    meGameController.playerDaya.cuisine2MaxCompletedLevel = lvlData.levelNumber;
                }
                break;
            case EnumCusine.Coastal:
                if (meGameController.playerDaya.cuisine3MaxCompletedLevel < lvlData.levelNumber)
                {
                    meGameController.playerDaya.cuisine3MaxCompletedLevel = lvlData.levelNumber;
                }
                break;
            case EnumCusine.IndoChiense:
                if (meGameController.playerDaya.cuisine4MaxCompletedLevel < lvlData.levelNumber)
                {
                    meGameController.playerDaya.cuisine4MaxCompletedLevel = lvlData.levelNumber;
                }
                break;
        }

        int c = (int)meGameController.CurrentCusine;
        // Level 60 logs a cuisine completion event with that cuisine's max completed level.
        if (lvlData.levelNumber == 60)
        {
            if (meGameController.CurrentCusine == EnumCusine.Northen)
            {
                meAnalyticsManager.Instance.SetCuisineCompletedEvent(meGameController.playerDaya.cuisine1MaxCompletedLevel.ToString(), c.ToString(), "");
            }
            else if (meGameController.CurrentCusine == EnumCusine.Southern)
            {
                meAnalyticsManager.Instance.SetCuisineCompletedEvent(meGameController.playerDaya.cuisine2MaxCompletedLevel.ToString(), c.ToString(), "");
            }
            else if (meGameController.CurrentCusine == EnumCusine.Coastal)
            {
                meAnalyticsManager.Instance.SetCuisineCompletedEvent(meGameController.playerDaya.cuisine3MaxCompletedLevel.ToString(), c.ToString(), "");
            }
            else if (meGameController.CurrentCusine == EnumCusine.IndoChiense)
            {
                meAnalyticsManager.Instance.SetCuisineCompletedEvent(meGameController.playerDaya.cuisine4MaxCompletedLevel.ToString(), c.ToString(), "");
            }
        }

        meAnalyticsManager.Instance.sendProLevelData((int)meGameController.CurrentCusine, lvlData.levelNumber);
        meGameController.playerDaya.IAPString = "_" + meGameController.playerDaya.IAPString;


        meGameController.playerDaya.IAPString = "_" + meGameController.playerDaya.IAPString;

        // The trash amount is made negative for the event and for finalCoin below: 30 trashed
        // becomes -30, and with 200 coins finalCoin is 170.
        if (foodTrashCount > 0)
        {
            foodTrashAmount = foodTrashAmount * -1;
            meAnalyticsManager.Instance.SetFoodTrashEvent(((int)meGameController.CurrentCusine).ToString(), lvlData.levelNumber.ToString(), foodTrashCount.ToString(), foodTrashAmount.ToString());
        }

        // Elapsed time split for display: 125 seconds gives min 2 and sec 5, shown as "02:05".
        // This local min hides the float field min that Counter uses.
        int timeTaken = (int)UIRoot.root.hud.ingameHud.time;

        int min = timeTaken / 60;
        int sec = timeTaken % 60;

        int noofcustappeard = meCustomerGenerator.CGenerator.getTotalNumberOfCustomerApperd();
        timeLeft.text = string.Empty + ((int)UIRoot.root.hud.ingameHud.time).ToString();

        timeLeft.text = min.ToString("D2") + ":" + sec.ToString("D2");
        timeLeft_lose.text = string.Empty + ((int)UIRoot.root.hud.ingameHud.time).ToString();


        timeLeft_lose.text = min.ToString("D2") + ":" + sec.ToString("D2");

        customerServed.text = customersServed + "/" + LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe;
        customerServed_lose.text = customersServed + "/" + LevelConfigure.getInstance.currentLevel.totalNumberOfCustomersToServe;

        coinsEarned.text = string.Empty + totalCoins;
        coinsEarned_Lose.text = string.Empty + totalCoins;
        tipsEarned.text = string.Empty + tips;
        tipsEarned_Lose.text = string.Empty + tips;
        coinsTxt.text = string.Empty + coinsWithoutTip;
        coinsTxt_Lose.text = string.Empty + coinsWithoutTip;
        // Grants the level's coins here; the 2x reward later grants the same total again.
        meGameController.UpdateCurrencyAndUI(totalCoins, 0, 0, 0);
        meGameController.UpdateUI();

        // Rebuilds total seconds from the two parts: 2 and 5 give 2 * 60 + 5 = 125.
        int mintemp = int.Parse(min.ToString("D2"));
        int sectemp = int.Parse(sec.ToString("D2"));
        if (mintemp > 0)
        {
            mintemp = mintemp * 60;
        }
        int totalTime = mintemp + sectemp;

        int finalCoin = totalCoins + foodTrashAmount;

        meAnalyticsManager.Instance.SetLevelEnd(((int)meGameController.CurrentCusine).ToString(), lvlData.levelNumber.ToString(),
            UIRoot.root.preLevelSelect.powerupName, starscurrnt.ToString(), totalCoins.ToString(),
            meGameController.playerDaya.Total_Success_Ads.ToString(),
            meGameController.playerDaya.TotalIAPMade.ToString(), meGameController.playerDaya.TotalCoins_Earned.ToString(),
            meGameController.playerDaya.TotalCoins_Spend.ToString(), "", "",
            finalCoin.ToString(), "", coinsWithoutTip.ToString(), tips.ToString(), customersServed, totalTime.ToString(), foodTrashCount.ToString());
        // The trash counters are cleared only after the level-end event has been sent.
        foodTrashCount = 0;
        foodTrashAmount = 0;

        UIRoot.root.preLevelSelect.powerupName = string.Empty;
        meGameController.controller.Save();
    }

    /// <summary>
    /// Special event version: saves stars and objective state the same way but never offers the
    /// objective bonus, keeps the win flag in LevelSucessHoli for the next-button handlers, and
    /// grants no coins.
    /// </summary>
    private void setLevelEndDataForHoli()
    {
        UIRoot.root.preLevelSelect.powerBlock.deActivate();
        bool isFirstTime = false;
        lvlData = new PlayerData.Level();
        lvlData = meGameController
            .controller
            .GetLevelData(LevelConfigure.getInstance.currentLevel.levelNumber);

        if (lvlData.levelStars == 0)
        {
            isFirstTime = true;
        }
        int starscurrnt = MeCoinCounter.GetStarsValue();
        int starsprevious = starscurrnt - lvlData.levelStars;
        if (starsprevious < 0)
        {
            starsprevious = 0;
        }
        // Read by OnNextButton and onLoseNextButtonPressed to tell holiLevelSelect whether the
        // level was lost.
        LevelSucessHoli = starscurrnt > 0;
        bool isThreeStars = starscurrnt == 3;
        bool isGiveReward = false;
        bool isObjectiveCompleted = isThreeStars || lvlData.isLevelObjCompleted;
        ShowAndGiveReward(isGiveReward,
            starscurrnt,
            lvlData.levelStars,
            LevelSucessHoli);
        PlayerData.Level _lv = new PlayerData.Level();
        _lv.levelNumber = lvlData.levelNumber;
        _lv.isLevelObjCompleted = isObjectiveCompleted;
        _lv.levelStars = starsprevious > 0 ? starscurrnt : lvlData.levelStars;
        meGameController.controller.SaveLevelData(_lv);
        meGameController.playerDaya.IAPString = "_" + meGameController.playerDaya.IAPString;
    }

    /// <summary>
    /// Leaves after a win. It resets the bar, stars and markers, routes by cuisine and unlock
    /// state, then settles any unfinished 2x reward and may show a forced ad.
    /// </summary>
    public void OnNextButton()
    {
        UIRoot.root.levelSelect.CuisineStarCollect();
        RestHUDButtonsOnNext(true);
        // Bar width, star index, markers and star objects are reset so the next Show starts from
        // an empty bar.
        myRect.sizeDelta = new Vector2(0, myRect.sizeDelta.y);
        myIndex = 0;

        for (int i = 0; i <scales.Length; i++)
        {
            scales[i] = 0;
            starsTouch[i].GetComponent<Image>().enabled = false;
            stars[i].SetActive(false);
            vfxStars[i].SetActive(false);
        }
        maxVal = 0;
        curVal = 0;

        UIRoot.root.hud.SetHUDGemAdsButton();

        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            Debug.Log("special cuisine on next button.....");
            UIRoot.root.AddNavigations(UIRoot.root.worldMap.gameObject);
            UIRoot.root.ReplaceNavigationFromTo(gameObject, UIRoot.root.worldMap.gameObject);
            UIRoot.root.holiLevelSelect.isLevelLoose = !LevelSucessHoli;
            UIRoot.root.holiLevelSelect.Show();
            HideRoot();
            ResetOnForceNext();
            rCoins = 0;
            rSupply = 0;
            UIRoot.root.holiLevelSelect.isPlayUnlockAudio = true;
            return;
        }



        // While at most one level has been played in Northen, the tutorial loads the next level
        // and the forced-ad check is skipped; the play count is raised here instead.
        if(meGameController.controller.iMaxLevelPlayed() <= 1 &&
           meGameController.CurrentCusine == EnumCusine.Northen)
        {
            Hide();
            UIRoot.root.tutorial.LeveltoLoadNext();

            meGameController.playerDaya.totalTimesLevelPlayed++;
            return;
        }

        // A result of 1, 2 or 3 stamps the unlock time of cuisine two, three or four and logs
        // unlock event 2, 3 or 4; 0 takes the market path below.
        int unlockingCuisine = meLevelController.instance.isNewCuisineUnlocking();
        if (unlockingCuisine != 0)
        {
            Hide();

            if (unlockingCuisine == 1)
            {

                meGameController.playerDaya.cuisineTwoUnlockedAtTime = System.DateTime.UtcNow;
                meAnalyticsManager.Instance.setScreenEvent(Screens.Cuisine2_Unlocked);
                meAnalyticsManager.Instance.SetCusineUnlockEvent(2);
                UIRoot.root.AddNavigations(UIRoot.root.homeScreen.gameObject);
                UIRoot.root.cuisineScreen.Show();

            }
            else if (unlockingCuisine == 2)
            {
                meGameController.playerDaya.cuisineThreeUnlockedAtTime = System.DateTime.UtcNow;
                meAnalyticsManager.Instance.setScreenEvent(Screens.Cuisine3_Unlocked);
                meAnalyticsManager.Instance.SetCusineUnlockEvent(3);
                UIRoot.root.AddNavigations(UIRoot.root.homeScreen.gameObject);
                UIRoot.root.cuisineScreen.Show();
            }
            else if (unlockingCuisine == 3)
            {
                meGameController.playerDaya.cuisineFourUnlockedAtTime = System.DateTime.UtcNow;
                meAnalyticsManager.Instance.setScreenEvent(Screens.Cuisine4_Unlocked);
                meAnalyticsManager.Instance.SetCusineUnlockEvent(4);
                UIRoot.root.AddNavigations(UIRoot.root.homeScreen.gameObject);
                UIRoot.root.cuisineScreen.Show();
            }
        }
        else
        {
            // With no unlock, home and cuisine are pushed onto the navigation stack and this
            // screen is replaced by level select while the market is shown.
            UIRoot.root.AddNavigations(UIRoot.root.homeScreen.gameObject);
            UIRoot.root.AddNavigations(UIRoot.root.cuisineScreen.gameObject);
            UIRoot.root.ReplaceNavigationFromTo(gameObject, UIRoot.root.levelSelect.gameObject);
            UIRoot.root.market.Show();
            HideRoot();
        }

        // ResetOnForceNext runs before rCoins and rSupply are zeroed because it may still grant
        // them.
        ResetOnForceNext();
        rCoins = 0;
        rSupply = 0;
        ShowForceInterstitial();
        UIProgressiveStoryController.instance.CheckForPStory(PStoryType.LevlComplete);

        // Northen level 6 also opens the daily popup.
        if (
        meGameController.CurrentCusine == EnumCusine.Northen &&
        meGameController.CuisineInfo.currentLevel == 6
        )
        {
            UIRoot.root.hud.worldHud.gemVideoRoot.SetActive(false);
            UIRoot.root.popups.dailyPopUp.Show();
        }
    }

    /// <summary>
    /// Leaves after a loss. It routes like OnNextButton but does not reset the bar, opens level
    /// select instead of the market and does not show the cuisine screen on an unlock.
    /// </summary>
    public void onLoseNextButtonPressed()
    {
        Debug.Log("On lose next button.....");
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            Debug.Log("special cuisine on next button.....");
            UIRoot.root.AddNavigations(UIRoot.root.worldMap.gameObject);
            UIRoot.root.ReplaceNavigationFromTo(gameObject, UIRoot.root.worldMap.gameObject);
            UIRoot.root.holiLevelSelect.isLevelLoose = !LevelSucessHoli;
            UIRoot.root.holiLevelSelect.Show();
            HideRoot();
            ResetOnForceNext();
            rCoins = 0;
            rSupply = 0;
            UIRoot.root.holiLevelSelect.isPlayUnlockAudio = true;
            return;
        }

        if (meGameController.controller.iMaxLevelPlayed() <= 1 &&
            meGameController.CurrentCusine == EnumCusine.Northen)
        {
            Hide();
            UIRoot.root.tutorial.LeveltoLoadNext();

            meGameController.playerDaya.totalTimesLevelPlayed++;
            return;
        }

        int unlockingCuisine = meLevelController.instance.isNewCuisineUnlocking();
        if (unlockingCuisine != 0)
        {
            Hide();

            if (unlockingCuisine == 1)
            {

                meGameController.playerDaya.cuisineTwoUnlockedAtTime = System.DateTime.UtcNow;
                meAnalyticsManager.Instance.setScreenEvent(Screens.Cuisine2_Unlocked);
                meAnalyticsManager.Instance.SetCusineUnlockEvent(2);

            }
            else if (unlockingCuisine == 2)
            {
                meGameController.playerDaya.cuisineThreeUnlockedAtTime = System.DateTime.UtcNow;
                meAnalyticsManager.Instance.setScreenEvent(Screens.Cuisine3_Unlocked);
                meAnalyticsManager.Instance.SetCusineUnlockEvent(3);
            }
            else if (unlockingCuisine == 3)
            {
                meGameController.playerDaya.cuisineFourUnlockedAtTime = System.DateTime.UtcNow;
                meAnalyticsManager.Instance.setScreenEvent(Screens.Cuisine4_Unlocked);
                meAnalyticsManager.Instance.SetCusineUnlockEvent(4);
            }


        }
        else
        {
            UIRoot.root.AddNavigations(UIRoot.root.homeScreen.gameObject);
            UIRoot.root.AddNavigations(UIRoot.root.cuisineScreen.gameObject);
            UIRoot.root.ReplaceNavigationFromTo(gameObject, UIRoot.root.levelSelect.gameObject);
            UIRoot.root.levelSelect.Show();
            HideRoot();
        }
        ResetOnForceNext();
        rCoins = 0;
        rSupply = 0;
        ShowForceInterstitial();
    }

    /// <summary>
    /// Stops the panel's coroutines. If a 2x payout had started but not finished, it grants rCoins
    /// and rSupply directly so the stopped payout still reaches the player.
    /// </summary>
    void ResetOnForceNext()
    {
        StopAllCoroutines();
        // The stopped reward count-up would have reset the level's coin counter at its end.
        MeCoinCounter.resetCoins();
        if (isGivingDoubleReward && !isGivingDoubleRewardDone)
        {
            meGameController.UpdateCurrencyAndUI(rCoins, 0, rSupply, 0);
        }
  
        ChangeInteractable(true);
        meGameController.UpdateUI();
    }

    /// <summary>
    /// Replays the level: resets bar state and the served-customer count, fixes the navigation
    /// stack, clears the coin counter and shows the pre-level screen. The analytics calls read
    /// lvlData, which SetLevelEndScreenData or setLevelEndDataForHoli must already have loaded.
    /// </summary>
    public void onRestartButtonPressed()
    {
        meCustomerGenerator.CGenerator.TotalServedCustomers = 0;
        myRect.sizeDelta = new Vector2(0, myRect.sizeDelta.y);
        myIndex = 0;

        for (int i = 0; i < scales.Length; i++)
        {
            scales[i] = 0;
            starsTouch[i].GetComponent<Image>().enabled = false;
            stars[i].SetActive(false);
            vfxStars[i].SetActive(false);
        }
        maxVal = 0;
        curVal = 0;

        SaveNullPositionFromPreselect();

        Hide();
        MeCoinCounter.resetCoins();
        UIRoot.root.preLevelSelect.ShowScreen();
        LevelConfigure.getInstance.SetConfiguredItem();

        rCoins = 0;
        rSupply = 0;

        UIRoot.root.canvasBG.SetActive(true);

        meAnalyticsManager.Instance.SetRetries(((int)meGameController.CurrentCusine).ToString(), lvlData.levelNumber.ToString());
        meAnalyticsManager.Instance.SendLevelEndCoinData(((int)meGameController.CurrentCusine).ToString(), lvlData.levelNumber.ToString());

    }

    /// <summary>
    /// Clears the navigation stack and shows home on the current cuisine.
    /// </summary>
    public void onHomeButtonPressed()
    {
        Hide();
        UIRoot.root.navigations.rootObjs.Clear();
        UIRoot.root.homeScreen.Show();
        UIRoot.root.homeScreen.OnCurrentCuisine();
    }

    /// <summary>
    /// Counts the play and decides whether to show a forced video ad. With showAdsAfterLevel 3,
    /// frequencyOfLevel 2 and rateOfForcedAds 4: at play 3 the first-time block sets
    /// nextLevelToShowAds to 3 and isReset, and the reset step moves it to 5 with no ad; at play 5
    /// an ad shows and the target becomes 9.
    /// </summary>
    private void ShowForceInterstitial()
    {
        int currentLevel = meGameController.CuisineInfo.currentLevel;

        meGameController.playerDaya.totalTimesLevelPlayed++;

        // The FirstTimeForceAds preference becomes 1 once the first threshold is met, so the
        // first-time block stops applying after that.
        if (!PlayerPrefs.HasKey("FirstTimeForceAds"))
        {
            PlayerPrefs.SetInt("FirstTimeForceAds", 0);
        }

        if (PlayerPrefs.GetInt("FirstTimeForceAds") == 0)
        {
            if (meGameController.playerDaya.totalTimesLevelPlayed >= meGameController.playerDaya.showAdsAfterLevel)
            {
                meGameController.playerDaya.nextLevelToShowAds = meGameController.playerDaya.totalTimesLevelPlayed;
                meGameController.playerDaya.isReset = true;
                PlayerPrefs.SetInt("FirstTimeForceAds", 1);
            }
        }

        // When forced ads are off, a video was watched this level or a purchase exists, the target
        // only moves rateOfForcedAds plays ahead.
        if (meGameController.playerDaya.totalTimesLevelPlayed == meGameController.playerDaya.nextLevelToShowAds)
        {
            if (meGameController.playerDaya.isForceAdsEnable &&
                !meGameController.controller.pluginManager.videoAd.isVideoAdWatched &&
                !meGameController.controller.isAnyIAPPurchased())
            {
                if (meGameController.playerDaya.isReset)
                {
                    meGameController.playerDaya.nextLevelToShowAds += meGameController.playerDaya.frequencyOfLevel;
                    meGameController.playerDaya.isReset = false;
                }

                if (meGameController.playerDaya.totalTimesLevelPlayed == meGameController.playerDaya.nextLevelToShowAds)
                {
                    meGameController.playerDaya.nextLevelToShowAds += meGameController.playerDaya.rateOfForcedAds;
                    meGameController.controller.pluginManager.videoAd.showForceAds();
                }
            }
            else
            {
                meGameController.playerDaya.nextLevelToShowAds = meGameController.playerDaya.totalTimesLevelPlayed + meGameController.playerDaya.rateOfForcedAds;
            }
        }
        else if (meGameController.playerDaya.nextLevelToShowAds < meGameController.playerDaya.totalTimesLevelPlayed)
        {
            // A target already passed is moved rateOfForcedAds plays beyond the current count.
            meGameController.playerDaya.nextLevelToShowAds = meGameController.playerDaya.totalTimesLevelPlayed + meGameController.playerDaya.rateOfForcedAds;
        }
        // The watched flag applies to one level only.
        meGameController.controller.pluginManager.videoAd.isVideoAdWatched = false;
    }

    /// <summary>
    /// Rebuilds the back stack only when it holds at most one entry: removes pre-level select and
    /// this screen, then pushes home, cuisine, level select and pre-level select in that order.
    /// </summary>
    public void SaveNullPositionFromPreselect()
    {
        if (UIRoot.root.navigations.rootObjs.Count > 1)
        {
            return;
        }

        UIRoot.root.RemoveNavigation(UIRoot.root.preLevelSelect.gameObject);
        UIRoot.root.RemoveNavigation(UIRoot.root.resultScreen.gameObject);
        UIRoot.root.AddNavigations(UIRoot.root.homeScreen.gameObject);
        UIRoot.root.AddNavigations(UIRoot.root.cuisineScreen.gameObject);
        UIRoot.root.AddNavigations(UIRoot.root.levelSelect.gameObject);
        UIRoot.root.AddNavigations(UIRoot.root.preLevelSelect.gameObject);
    }

    /// <summary>
    /// Starts the reward count-up with the level's coins and no supply, and adds the coins to the
    /// total collected. The coin counter is read here, before StartRewardsCounter resets it at its
    /// end.
    /// </summary>
    public void ShowAndGiveReward(bool givereward, int starscurrnt, int starsprevious, bool isShowDoubleReward)
    {
        int supply = 0;
        int coins = MeCoinCounter.getCurrentCoins();
        Re_supply.SetReward(supply);
        Re_coins.SetReward(coins);
        StartCoroutine(StartRewardsCounter(coins, supply, givereward, starscurrnt > 0, isShowDoubleReward));
        meGameController.controller.UpdateTotalCoinCollected(coins);
    }

    /// <summary>
    /// After 1s, plays confetti if any star was earned.
    /// </summary>
    IEnumerator ResultStarsDisplay(int starsEarned)
    {
        starIndex = 0;
        yield return new WaitForSeconds(1f);
        if (starsEarned > 0)
        {
            ShowConfettiEffects();
        }
    }

    void ShowConfettiEffects()
    {
        for (int i = 0; i < confetti.Length; i++)
        {
            confetti[i].gameObject.SetActive(true);
            confetti[i].AnimationState.SetAnimation(0, "animation", false);
        }
    }

    /// <summary>
    /// Hides the next star effect; each call advances starIndex by one from the 0 that
    /// ResultStarsDisplay sets, so calls must not outnumber the starEffects entries.
    /// </summary>
    void DisableEffects()
    {
        starEffects[starIndex].SetActive(false);
        starIndex++;
    }

    /// <summary>
    /// Flies five supply effects to the HUD 0.15s apart, about 0.75s in all.
    /// </summary>
    IEnumerator SupplyToHUD()
    {
        int couinter = 5;
        while (couinter > 0)
        {
            GameObject coinEffect = meVFXController.PlayEffects("supply", Re_supply.root.transform.position);
            coinEffect.GetComponent<UIFlyToPos>().FlyToPos(Re_supply.root.transform.position, UIRoot.root.hud.worldHud.supplyImage, 3);
            couinter--;
            yield return new WaitForSeconds(0.15f);
        }
    }

    /// <summary>
    /// Sets the HUD currency buttons and the daily challenge button together.
    /// </summary>
    private void LoseNavigation(bool isActive)
    {
        UIRoot.root.hud.worldHud.btnCoin.interactable = isActive;
        UIRoot.root.hud.worldHud.btnSupply.interactable = isActive;
        UIRoot.root.hud.worldHud.btnGem.interactable = isActive;
        UIRoot.root.dailyChallange.DailyChallangebutton.interactable = isActive;
        setRecommendedNotificationStatus();
    }

    /// <summary>
    /// Like LoseNavigation but leaves the daily challenge button as it is.
    /// </summary>
    private void RestHUDButtonsOnNext(bool isActive)
    {
        UIRoot.root.hud.worldHud.btnCoin.interactable = isActive;
        UIRoot.root.hud.worldHud.btnSupply.interactable = isActive;
        UIRoot.root.hud.worldHud.btnGem.interactable = isActive;
    }

    public void setRecommendedNotificationStatus()
    {
    }

    /// <summary>
    /// Timeline after the level: waits 2.5s on a win or 1s on a loss, counts up coins and shows
    /// buttons, waits 3.2s more if a bonus is due and 2.8s more before offering 2x, then after 0.2s
    /// pops navigation and clears the coin counter. A win with both waits about 2.5 + 3.2 + 2.8 +
    /// 0.2 = 8.7s.
    /// </summary>
    IEnumerator StartRewardsCounter(int coins, int supply, bool GiveReward, bool isLevelSucess, bool isShowDoubleReward)
    {
        // rCoins and rSupply hold this run's reward for the 2x payout, the chest bonus and
        // ResetOnForceNext.
        rCoins = coins;
        rSupply = supply;
        if (isLevelSucess)
        {
            yield return new WaitForSeconds(2.5f);
        }
        else
        {
            yield return new WaitForSeconds(1);
        }

        if (coins > 0)
        {
            Re_coins.Activate();
            Re_coins.txquantity.GetComponent<ScoreCounter>().Reset();

            // The reward box hides once all three markers have been passed and lvlData.levelStars
            // is at least 3.
            if (myIndex > 2 && lvlData.levelStars >= 3)
            {
                rewardBox.gameObject.SetActive(false);
            }
            if (isLevelSucess)
            {
                Debug.Log("win");
                Re_coins.txquantity.GetComponent<ScoreCounter>().StartCounter(coins);
            }
            else
            {
                // On a loss the coins are not counted up; the lose row is shown and the HUD
                // buttons are unlocked.
                Re_coins_Lose.Activate();
                LoseNavigation(true);
            }
        }
        else
        {
            if (!isLevelSucess)
            {
                LoseNavigation(true);
            }
        }
        if (supply > 0)
        {
            Re_supply.Activate();
            Re_supply.txquantity
                .GetComponent<ScoreCounter>()
                .Reset();
            yield return new WaitForSeconds(0.4f);
            Re_supply.txquantity
                .GetComponent<ScoreCounter>()
                .StartCounter(supply);
        }
        EnableButton(true);

        if (GiveReward)
        {
            yield return new WaitForSeconds(1.2f);

            yield return new WaitForSeconds(2f);
        }


        if (isShowDoubleReward)
        {
            yield return new WaitForSeconds(2.8f);
            ShowRewardDoubles();
        }

        yield return new WaitForSeconds(0.2f);
        NavigationButtonState(true, MeCoinCounter.GetStarsValue());

        // The coin counter keeps this run's values until this point, after navigation has popped.
        MeCoinCounter.resetCoins();

        meGameController.controller.reportAnalyticsForCuisineComplete();
    }

    /// <summary>
    /// Counts one more 2x ad watch, then starts the payout if isGivingDoubleReward is set, or just
    /// unlocks the buttons.
    /// </summary>
    void OnRewardWithDouble()
    {
        meGameController.CuisineInfo.adsWatchedForTwoXRewards++;
        if (isGivingDoubleReward)
        {
            meAnalyticsManager.Instance.set_2x_RewardTaken(((int)meGameController.CurrentCusine).ToString(), "" + lvlData.levelNumber);
            StartCoroutine(AddDoubleRewardScore());
        }
        else
        {
            ChangeInteractable(true);
        }
    }
    /// <summary>
    /// This run's coin and supply reward; the next, lose-next and restart handlers zero them.
    /// </summary>
    int rCoins, rSupply;
    /// <summary>
    /// Pays the 2x reward: counts rCoins onto the coin row, waits for StartNextCounter, flies
    /// coins, then grants totalCoins again and logs the success event. If StartNextCounter is never
    /// called, the coroutine waits until ResetOnForceNext stops it.
    /// </summary>
    IEnumerator AddDoubleRewardScore()
    {
        // The grant below uses this copy of totalCoins from Show, while the counter animates
        // rCoins.
        totalRewardedCoins = totalCoins;
        if (isGivingDoubleReward)
        {
            if (rCoins > 0)
            {
                Re_coins.Activate();
                Re_coins.txquantity
                .GetComponent<ScoreCounter>()
                .AddCounter(rCoins);
                Activate = false;
                while (!Activate)
                {
                    yield return new WaitForSeconds(.3f);
                }

            }
            if (rSupply > 0)
            {

                yield return new WaitForSeconds(0.4f);
                Re_supply.Activate();
                Re_supply.txquantity
                .GetComponent<ScoreCounter>()
                .AddCounter(rSupply);
                Activate = false;
                while (!Activate)
                {
                    yield return new WaitForSeconds(.3f);
                }
            }
        }

        yield return new WaitForSeconds(0.5f);
        if (rCoins > 0)
        {
            coinRewardType = CoinRewardType.VideoReward;
            PlayFeedbackVFX();
        }
        if (rSupply > 0)
        {
            StartCoroutine(SupplyToHUD());
        }

        meGameController.UpdateCurrencyAndUI(totalRewardedCoins, 0, rSupply, 0);

        int playerLvl = 0;
        if (meGameController.playerDaya.cuisine2MaxCompletedLevel == 0)
        {
            playerLvl = meGameController.playerDaya.cuisine1MaxCompletedLevel;
        }
        else if (meGameController.playerDaya.cuisine3MaxCompletedLevel == 0)
        {
            playerLvl = 60 + meGameController.playerDaya.cuisine2MaxCompletedLevel;
        }
        else if (meGameController.playerDaya.cuisine4MaxCompletedLevel == 0)
        {
            playerLvl = 120 + meGameController.playerDaya.cuisine3MaxCompletedLevel;
        }
        else if (meGameController.playerDaya.cuisine4MaxCompletedLevel > 0)
        {
            playerLvl = 216 + meGameController.playerDaya.cuisine4MaxCompletedLevel;
        }

        meAnalyticsManager.Instance.SetvideoAdsSuccessFulEvent(playerLvl.ToString(), "Result_Screen", rCoins.ToString(), "0", rSupply.ToString(), "0", "0");

        // isGivingDoubleRewardDone is set only after the grant, which tells ResetOnForceNext
        // whether it still has to grant.
        yield return new WaitForSeconds(1.2f);
        MeCoinCounter.resetCoins();
        isGivingDoubleRewardDone = true;
        ChangeInteractable(true);
    }
    private bool isDoubleRewardShowing;
    private bool isinDoubleRewardProcess;

    /// <summary>
    /// Set when a finished 2x video starts the payout; the offer, back and failure paths clear it.
    /// </summary>
    private bool isGivingDoubleReward;

    /// <summary>
    /// Set at the end of AddDoubleRewardScore; ResetOnForceNext grants the reward itself when
    /// giving is set but this is not.
    /// </summary>
    private bool isGivingDoubleRewardDone;

    /// <summary>
    /// Level record loaded by the level-end methods; Update, StartRewardsCounter, the 2x payout and
    /// the restart handler read it afterwards.
    /// </summary>
    PlayerData.Level lvlData;

    /// <summary>
    /// Opens the objective bonus chest: after 0.6s it adds the level's bonus to rCoins when
    /// bonusType is 0 or to rSupply for Supply, hides the chest, flies the rewards to the HUD and
    /// grants rCoins and rSupply.
    /// </summary>
    IEnumerator OpenReward()
    {
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiObjectiveComplete, false);
        {
            yield return new WaitForSeconds(0.6f);
            reward = LevelConfigure.getInstance.currentLevel.levelBojectiveBonusAmount;

            if (LevelConfigure.getInstance.currentLevel.bonusType == 0)
            {
                coinsRewarded = reward;
                CoinsRewardAnimation();
                rCoins = rCoins + reward;
                // Coins before the bonus: with rCoins at 150 and a bonus of 50, rCoins becomes 200
                // and this value 150.
                coinsWithoutChestReward = rCoins - reward;

                yield return new WaitForSeconds(1.5f);
                chestBoxEff.SetActive(false);
                chestBoxObject.SetActive(false);
                yield return new WaitForSeconds(0.5f);

            }
            else if (LevelConfigure.getInstance.currentLevel.bonusType == LevelConfigure.BonusType.Supply)
            {

                supplyRewarded = reward;
                SupplyRewardAnimation();

                rSupply = rSupply + reward;

                yield return new WaitForSeconds(0.5f);
                chestBoxObject.SetActive(false);
                yield return new WaitForSeconds(0.5f);
                Re_supply.Activate();
                Re_supply.txquantity.GetComponent<ScoreCounter>().AddCounter(reward);
            }

            yield return new WaitForSeconds(0.5f);

            Debug.Log("Pot :: " + rCoins);

            if (rCoins > 0)
            {
                Debug.Log("Pot start :: .......");

                StartCoroutine(CoinToHUD());
            }
            if (rSupply > 0)
            {
                StartCoroutine(SupplyToHUD());
            }

            yield return new WaitForSeconds(0.4f);
            // This grants the whole of rCoins and rSupply, not only the bonus.
            meGameController.UpdateCurrencyAndUI(rCoins, 0, rSupply, 0);


            ChangeInteractable(true);
        }
    }

    void TapToOpenReward()
    {
        chestBoxEff.SetActive(true);
        chestGraphics.AnimationState.SetAnimation(0, "OpenAnim", false);
        StartCoroutine(OpenReward());
    }

    /// <summary>
    /// Plays the chest's in animation and opens it 1s later through TapToOpenReward.
    /// </summary>
    public void ShowChestForReward()
    {
        chestBoxObject.SetActive(true);
        chestGraphics.AnimationState.SetAnimation(0, "InAnim", false);
        Invoke("TapToOpenReward", 1f);
    }

    /// <summary>
    /// Shows the earned stars and their effects and hides the rest: earned 2 shows entries 0 and 1
    /// and hides 2.
    /// </summary>
    public void SetStars(int earned)
    {
        for (int i = 1; i <= 3; i++)
        {
            if (i <= earned)
            {
                stars[i - 1].SetActive(true);
                vfxStars[i-1].SetActive(true);
            }
            else
            {
                stars[i - 1].SetActive(false);
                vfxStars[i - 1].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the coin bonus popup with coinsRewarded and hides it after 2s; does nothing when no
    /// popup object is assigned.
    /// </summary>
    void CoinsRewardAnimation()
    {
        if (coinsRewardObject != null)
        {
            coinsRewardObject.SetActive(true);
            coinsRewardObject.GetComponentInChildren<Text>().text = string.Empty + coinsRewarded;
            coinsRewardObject.GetComponent<Animator>().SetTrigger("Play");
            Invoke("ResetCoinsRewardAnimation", 2f);
        }
    }

    /// <summary>
    /// Same for supply, without a null check on the popup object.
    /// </summary>
    void SupplyRewardAnimation()
    {
        supplyRewardObject.SetActive(true);
        supplyRewardObject.GetComponentInChildren<Text>().text = string.Empty + supplyRewarded;
        supplyRewardObject.GetComponent<Animator>().SetTrigger("Play");
        Invoke("ResetSupplyRewardAnimation", 2f);
    }

    void ResetSupplyRewardAnimation()
    {
        supplyRewardObject.SetActive(false);
    }

    void ResetCoinsRewardAnimation()
    {
        coinsRewardObject.SetActive(false);
    }

    /// <summary>
    /// Releases the wait loop in AddDoubleRewardScore.
    /// </summary>
    public void StartNextCounter()
    {
        Activate = true;
    }

    /// <summary>
    /// Back clears the 2x state only while the 2x button is hidden; while that button shows, this
    /// does nothing.
    /// </summary>
    public void OnBackButtonPressed()
    {
        if (!reward2XButton.activeSelf)
        {
            isDoubleRewardShowing = false;
            isGivingDoubleReward = false;
            ChangeInteractable(true);
        }
    }

    /// <summary>
    /// Shows the daily challenge popup after a 0.25s delay.
    /// </summary>
    public void ShowDailyChallengeTut()
    {
        Invoke("mShowDailyChallengeTut", 0.25f);
    }

    /// <summary>
    /// Shows it once, for a player who is not an existing user or on level 6 with no more than 6
    /// levels played, then marks the tutorial finished.
    /// </summary>
    private void mShowDailyChallengeTut()
    {
        if (!meGameController.CuisineInfo.isDailyChallengeTutorialFinished)
        {
            if (!meGameController.playerDaya.isThisExistingUser ||
                (meGameController.CuisineInfo.currentLevel == 6 && meGameController.CuisineInfo.totalLevelPlayed <= 6))
            {
                UIRoot.root.popups.dailyPopUp.Show();
                meGameController.CuisineInfo.isDailyChallengeTutorialFinished = true;
            }
        }
    }


    //Rewards

    private bool isUpdateCounter;
    public int frequencyOfLevel;
    private float refVelocity = 0.0f;
    [Header("-------Feedback Result-----------")]
    float min;
    private int score;
    int startFrom;
    int rCoin;

    /// <summary>
    /// Starting CoinToHUD by name lets StopCoroutine("CoinToHUD") address it.
    /// </summary>
    public void PlayFeedbackVFX()
    {
        Debug.Log("Get reware 222222222222222222222222222222222");
        StartCoroutine("CoinToHUD");
        Debug.Log("2XReward Reward : Start coroutine here");
    }

    /// <summary>
    /// Restarts the Update count-up from 0 toward CurrencyValue.
    /// </summary>
    private void StartCounter(int totalCurrency)
    {
        Debug.LogError("Result Reward : Inside coroutine");
        startFrom = 0;
        min = 0;
        isUpdateCounter = true;
    }

    /// <summary>
    /// Five coin flights 0.15s apart, each with a coin sound; origin and target follow
    /// coinRewardType, and with None only the sound plays.
    /// </summary>
    IEnumerator CoinToHUD()
    {
        int couinter = 5;
        Debug.Log("Pot reward :: " + couinter);
        while (couinter > 0)
        {
            if (coinRewardType == CoinRewardType.VideoReward)
            {
                GameObject coinEffect = meVFXController.PlayEffects("Coin_ToHUD", Re_coins.root.transform.position);
                coinEffect.GetComponent<UIFlyToPos>().FlyToPos(Re_coins.icon.position, UIRoot.root.hud.worldHud.coinRef, 1);
                UIRoot.root.hud.PlayFeedback(1);
            }
            else if (coinRewardType == CoinRewardType.WinReward)
            {
                GameObject coinEffect = meVFXController.PlayEffects("Coin_ToHUD", rewardBoxReferance.transform.position);
                potVfx.SetActive(true);
                potVfx.GetComponent<ParticleSystem>().Play();
                coinEffect.GetComponent<UIFlyToPos>().FlyToPos(rewardBoxReferance.transform.position, UIRoot.root.hud.worldHud.coinImage, 3);
                UIRoot.root.hud.PlayFeedback(1);
            }
            couinter--;
            meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiCoinReward, false);
            yield return new WaitForSeconds(0.15f);
        }
        StopCoroutine("CoinToHUD");
    }

    /// <summary>
    /// One flight of the same kind, used by the five timed Invoke calls in Update.
    /// </summary>
    void CoinToHUDResult()
    {
        if (coinRewardType == CoinRewardType.VideoReward)
        {
            GameObject coinEffect = meVFXController.PlayEffects("Coin_ToHUD", Re_coins.root.transform.position);
            coinEffect.GetComponent<UIFlyToPos>().FlyToPos(Re_coins.icon.position, UIRoot.root.hud.worldHud.coinRef, 1);
            UIRoot.root.hud.PlayFeedback(1);
        }
        else if (coinRewardType == CoinRewardType.WinReward)
        {
            GameObject coinEffect = meVFXController.PlayEffects("Coin_ToHUD", rewardBoxReferance.transform.position);
            potVfx.SetActive(true);
            potVfx.GetComponent<ParticleSystem>().Play();
            coinEffect.GetComponent<UIFlyToPos>().FlyToPos(rewardBoxReferance.transform.position, UIRoot.root.hud.worldHud.coinImage, 3);
            UIRoot.root.hud.PlayFeedback(1);
        }
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiCoinReward, false);
    }

    /// <summary>
    /// Moves min toward CurrencyValue with SmoothDamp, using speed * Time.deltaTime as the
    /// smoothing time, and returns true while the gap is more than 1; startFrom follows the integer
    /// part.
    /// </summary>
    public bool Counter()
    {
        bool result = true;
        int textTo = 0;

        textTo = CurrencyValue();

        min = Mathf.SmoothDamp(min, textTo, ref refVelocity, speed * Time.deltaTime);

        if (textTo - min > 1)
        {
            startFrom = (int)min;
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Target of the count-up, a fixed amount.
    /// </summary>
    private int CurrencyValue()
    {
        int currency = 0;
        currency = 500;
        return currency;
    }
}
