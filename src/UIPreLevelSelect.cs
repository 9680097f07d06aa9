using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pre-level screen, shown after a level card is chosen (its GameObject is named
/// "UIPreLevelSelection" for the navigation stack). It offers the level's power-ups in three slots
/// (the power-up controller fills them), and Play spends the level's supplies and starts the level:
/// straight into play, or first through the new-item tutorial. The special event has a second
/// instance (UIRoot.holiPreLevelSelect).
/// </summary>
public class UIPreLevelSelect : UIBaseProperty
{
    public UIPowerupSlot powerBlock;
    public UIPowerupSlot powerBlock2;
    public UIPowerupSlot powerBlock3;

    public Button playButton;
    public Button backButton;
    // Buys the first slot's power-up with gems when no video is wanted; remote config may hide it.
    public GameObject buyPowerUpButton;
    public Text textPowerUpOnNoVideoGemCost;
    public GameObject recommendedNotification;

    public bool IsTutorialLevel;
    public bool isGameQuitFromMiddle;
    public bool isAdShowAndroidPrelevelSelect;
    public int LevelsPlayedInCurrentSession;
    public string powerupName;

    /// <summary>
    /// Shows the screen for the level just loaded. The power-up offer depends on the best stars
    /// already earned on the level (none or one star always opens it).
    /// </summary>
    public void ShowScreen()
    {
        Debug.Log("show pre level screen......");
        isGameQuitFromMiddle = false;
        Show();
        playButton.interactable = true;
        // On the first Northern levels the way back stays closed until the tutorial allows it.
        backButton.interactable = !UIRoot.root.tutorial.isDisableStartButtons();

        // The power-up controller fills the slots this level offers; the others stay hidden.
        powerBlock2.deActivate();
        powerBlock3.deActivate();
        int stars = 0;
        foreach (PlayerData.Level level in meGameController.CuisineInfo.levels)
        {
            if (level.levelNumber == LevelConfigure.getInstance.currentLevel.levelNumber)
            {
                stars = level.levelStars;
            }
        }
        mePowerUpController.getInstance.SetPowerUpDetails(stars > 0, stars);
    }

    public void OnBackButton()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        Hide();
    }

    /// <summary>
    /// Play. Without unlimited supplies the level costs _PerGameSupplyCost; with too few the
    /// out-of-supplies popup opens instead, and closing it shows this screen again.
    /// </summary>
    public void OnPlayButton()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.playButtonTap, false);
        if (!meGameController.playerDaya.isUnlimitedLifePurchased)
        {
            if (meGameController.playerDaya._supplies < meGameController.playerDaya._PerGameSupplyCost)
            {
                HideRoot();
                UIRoot.root.popups.outofSupplies.Show();
                return;
            }
            meGameController.UseCurrency(0, 0, meGameController.playerDaya._PerGameSupplyCost, 0);
        }
        HideRoot();
        UIRoot.root.PlayOneShot(meAudioController.Instance.inGameBackgroundMusicStart);
        UIRoot.root.tutorial.CommonLevelLoadActions(meGameController.CuisineInfo.currentLevel);
    }

    /// <summary>
    /// Whether the level starts with an in-game tutorial. Tutorials run only the first time a
    /// level is played. The answer is kept in IsTutorialLevel, which times the power-up.
    /// </summary>
    public bool IsNewItemTutorialAhead()
    {
        int level = LevelConfigure.getInstance.currentLevel.levelNumber;
        IsTutorialLevel = false;
        if (level <= meGameController.CuisineInfo.totalLevelPlayed)
        {
            return IsTutorialLevel;
        }
        if (meGameController.CurrentCusine == EnumCusine.Coastal && (level == 8 || level == 9))
        {
            IsTutorialLevel = true;
        }
        else if (meGameController.CurrentCusine == EnumCusine.Northen && level == meLevelController.instance.tapAndHoldTutorialLevel && !meGameController.playerDaya.isTapAndHoldTuorialfinished)
        {
            IsTutorialLevel = true;
        }
        else
        {
            IsTutorialLevel = meGameController.controller.isItemUnlocking() || meGameController.controller.isCrabSoupUnlocking() || meGameController.controller.isPrawnSoupUnlocking();
        }
        return IsTutorialLevel;
    }

    public void StartLevelAfterTutorial()
    {
        ChangeStateToInGame();
    }

    /// <summary>
    /// Every level start ends here, after the tutorial or without one.
    /// </summary>
    public void ChangeStateToInGame()
    {
        isGameQuitFromMiddle = false;
        LevelsPlayedInCurrentSession++;
        powerupName = mePowerUpController.getInstance.isPowerUpActivated ? mePowerUpController.getInstance.SelectedPower.typePower.ToString() : string.Empty;
        meGameController.ChangeState(meGameController.GameState.InGame);
    }

    /// <summary>
    /// Opens the buttons again when the tutorial step on this screen is done.
    /// </summary>
    public void SetInterractable()
    {
        playButton.interactable = true;
        backButton.interactable = true;
    }

    public void setRecommendedNotificationStatus(bool flag)
    {
        recommendedNotification.SetActive(flag);
    }

    /// <summary>
    /// Asks for a video for the free power-up; the result comes back to VideoAdCallBack.
    /// </summary>
    public void OnVideoAdRequested()
    {
        isAdShowAndroidPrelevelSelect = false;
        string level = string.Empty + LevelConfigure.getInstance.currentLevel.levelNumber;
        if (meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.Upgrades))
        {
            meGameController.controller.pluginManager.videoAd.ShowRewardedAd(gameObject, "VideoAdCallBack", UIVideoRewardType.UPGRADE, level, "Pre_Level_Screen", meGameController.controller.pluginManager.videoAd._RewardedAdUnitId_UPGRADE);
        }
        else
        {
            UIRoot.root.popups.infopopup.ShowGeneralInfo(0, UIRoot.root.popups.infopopup.popUpDataList[1].Title, UIRoot.root.popups.infopopup.popUpDataList[1].Descriptaion, "OK").Show();
            meAnalyticsManager.Instance.SetvideoAdFailedEvent(level, "Pre_Level_Screen");
        }
    }

    /// <summary>
    /// A finished video is granted on the power-up controller's next Update, which calls
    /// SuccessVideoAdPlay.
    /// </summary>
    public void VideoAdCallBack(meVideoAdcontroller.videoAdStatus status)
    {
        if (status == meVideoAdcontroller.videoAdStatus.ADD_FINISHED)
        {
            mePowerUpController.getInstance.givepowerup = true;
        }
    }

    public void SuccessVideoAdPlay()
    {
        meGameController.CuisineInfo.adsWatchedForPowerups++;
        UIPreLevelSelect screen = meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine ? UIRoot.root.holiPreLevelSelect : this;
        screen.powerBlock.PowerUpLoaded();
    }

    /// <summary>
    /// The gem button for the free power-up, priced powerupForNoVideoCost.
    /// </summary>
    public void OnBuyPowerUpButton()
    {
        int cost = meLevelController.instance.powerupForNoVideoCost;
        if (meGameController.playerDaya._gems < cost)
        {
            UIRoot.root.popups.uiinsufficienGems.OnShow();
            return;
        }
        meGameController.UseCurrency(0, cost, 0, 0);
        powerBlock.PowerUpLoaded();
    }

    /// <summary>
    /// Yes on the pause menu's quit warning: the level ends at once as lost. The stations and the
    /// power-up are reset, coins still on the tables are not banked, and the result screen shows
    /// the loss.
    /// </summary>
    public void ShowLevelFailfromPauseQuit()
    {
        Debug.Log("Level quit from pause");
        isGameQuitFromMiddle = true;
        if (Events.onGameForceQuit != null)
        {
            Events.onGameForceQuit();
        }
        mePowerUpController.getInstance.ResetPowerupOnGameQuit();
        MeCoinCounter.resetCoins();
        // The result screen only opens from play, and its timers need time running again.
        Time.timeScale = 1;
        meGameController.controller.gameState = meGameController.GameState.InGame;
        meGameController.controller.ReportTimeOver();
    }
}
