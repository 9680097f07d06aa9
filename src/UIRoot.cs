/*
 * Central UI hub reached through the static root. It holds references to the screens and popups,
 * plays UI sounds and music, runs the start-up sequence, handles the Escape (back) key, keeps the
 * popup navigation list and adapts panel scale to wide screens. Awake sets root, so other scripts
 * must not read it before this object has woken, or must call Init. Start-up runs on timers and
 * events: LoadInitialGame runs after 1 s, and the logo and loading screen appear after 1.6 s.
 * Loading completion then leads to OnStartMenuPlayButton, which either plays the story or goes
 * straight to OnVideoEndCallback. Back presses walk BackButtonPressed, where the first matching
 * screen wins.
 */
using meUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    /// <summary>
    /// Clips are assigned in the Inspector; PlayLocationAudio skips any clip left empty.
    /// </summary>
    [Serializable]
    public class UIAudio
    {
        public AudioClip menuAudioClip;

        public AudioClip storyAudioClip;

        public AudioClip playButtonTap;

        public AudioClip splashScreen;

        public AudioClip uiPopupIn;

        public AudioClip uiPopupOut;

        public AudioClip uiRewardShow;

        public AudioClip uiCuisineUnlock;

        public AudioClip gemAudioClip;

        public AudioClip waterballon;

        public AudioClip giftboxOpen;

        public AudioClip holiEventButton;

        public AudioClip eventCompletion;

        public AudioClip levelCompletionScreen;

        public AudioClip dailyRewardButtonAudio;
    }

    [Serializable]
    public class IAP
    {
        public string productId;

        public string productName;

        public int productQtyValue;

        public int productQtyPerIncrease;

        public int productPrice;

        public int productDisPrice;

        public string productTag;

        public IAP()
        {
            this.productId = string.Empty;
            this.productName = "Default";
            this.productQtyValue = 100;
            this.productQtyPerIncrease = 0;
            this.productPrice = 10;
            this.productDisPrice = 0;
            this.productTag = "Common";
        }
    }

    /// <summary>
    /// Wraps the list in an object because JsonUtility cannot parse a top-level JSON array.
    /// </summary>
    [Serializable]
    public class Cards
    {
        public List<UIRoot.IAP> cards = new List<UIRoot.IAP>();
    }

    public static UIRoot root;

    public UIHUD hud;

    public UIDailyChallange dailyChallange;

    public UIPopups popups;

    public UIWorldmap worldMap;

    public UILevelSelect levelSelect;

    public UILoadingScreen loadingScreen;

    public UIPreLevelSelect preLevelSelect;

    public UIResultScreen resultScreen;

    public UIMarket market;

    public UIShop shop;

    public UIComboCard comboCard;

    public UIShopCombo comboShop;

    public UIPopupCoinOffer coinOffer;

    public GameObject backGround;

    public UItutorial tutorial;

    public UICredits credit;

    public UIhand hand;

    public UIGameQuit gameQuitPanel;

    public UISplash splash;

    public UIRateUs rateUs;

    public UIDailyChallengePopUp dailyChallenges;

    public UIProgressiveStoryController progressiveStory;

    public NavigationSequence navigations;

    public UIRoot.UIAudio uiAudio;

    public UICustomTutorial uiCustomTutorial;

    public GameObject storyTextPanel;

    public UIHomeScreen homeScreen;

    public UICuisineScreen cuisineScreen;

    public meIAPData iapData;

    public UIResultScreen holiUIResultScreen;

    public HoliUILevel holiLevelSelect;

    public UIPreLevelSelect holiPreLevelSelect;

    public GameObject holiEventButton;

    public GameObject holiHungamaVfx;

    public DailyRewardManager dailyRewardManager;

    private GameObject storyPanel;

    public bool isbackButtonWorking;

    public bool isAnimationPlaying;

    private bool permissionchecked;

    public bool marketCallUI;

    public bool isStarterPackagePurchasable;

    public GameObject ComboOffer;

    public GameObject ResultScreen;

    public GameObject worldMapPanel;

    public GameObject shoppanel;

    public GameObject marketpanel;

    public float ScaleForOddRes = 0.88f;

    private AudioSource uiAudioSource;

    public GameObject canvasBG;

    public bool uiMarketButton;

    public bool isDeveloperOverrideMode;

    /// <summary>
    /// Null until Start reads the AudioSource on this object; PlayLocationAudio ignores a null
    /// source, so sounds requested before then are dropped.
    /// </summary>
    public AudioSource UiAudioSource
    {
        get
        {
            return this.uiAudioSource;
        }
    }

    public FadingAudioSource globalAudio
    {
        get
        {
            return meGameController.controller.globalAudio;
        }
    }

    /// <summary>
    /// The SFX mute flag is reapplied from player data on every call, so a changed setting takes
    /// effect on the next sound; PlayOneShot lets clips overlap on the shared source.
    /// </summary>
    public void PlayLocationAudio(AudioSource Lsource, AudioClip clip, bool inLoop = false)
    {
        if (clip != null && Lsource != null)
        {
            Lsource.mute = meGameController.playerDaya.isSFXDisabled;
            Lsource.loop = inLoop;
            Lsource.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Not a one-shot: it switches the global music to clip with a 0.5 fade after reapplying the
    /// music mute flag.
    /// </summary>
    public void PlayOneShot(AudioClip clip)
    {
        this.MuteBackgroundAudio(meGameController.playerDaya.isMusicDisabled);
        this.globalAudio.Fade(clip, 0.5f, true);
    }

    public void FadeInVolume(float volumeLevel)
    {
        this.globalAudio.Fade(volumeLevel, true);
    }

    public void StopMenuMusic()
    {
        this.globalAudio.Stop();
    }

    public void MuteBackgroundAudio(bool mute)
    {
        this.globalAudio.Source.mute = mute;
    }

    public void MuteSFXAudio(bool mute)
    {
        this.UiAudioSource.mute = mute;
    }

    /// <summary>
    /// Downloads the card list with WWW; on success the text goes to ParseIAPCards, otherwise the
    /// error is logged.
    /// </summary>
    private IEnumerator LoadFromServer()
    {
        string url = "http://203.0.113.10:8080/EvlaraGameServices/cards/";
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            this.ParseIAPCards(www.text);
        }
        else
        {
            Debug.Log("ERROR:  " + www.error);
        }
        yield break;
    }

    private void ParseIAPData(string jsonString)
    {
        UIRoot.IAP iAP = new UIRoot.IAP();
        iAP = JsonUtility.FromJson<UIRoot.IAP>(jsonString);
        Debug.Log(iAP.productId);
    }

    private void ParseIAPCards(string jsonString)
    {
        UIRoot.Cards cards = new UIRoot.Cards();
        cards = JsonUtility.FromJson<UIRoot.Cards>(jsonString);
    }

    private void LoadStoryData()
    {
    }

    public void PlayRewardCollectedEffect(string effectName_, Vector3 fromLocation_, Vector3 HUD_ObjectLocation_)
    {
        base.StartCoroutine(this.EffectToHUD(effectName_, fromLocation_, HUD_ObjectLocation_));
    }

    /// <summary>
    /// After 0.5 s, spawns the effect five times 0.15 s apart. Each copy flies from the start point
    /// to the HUD target and triggers one HUD feedback, so the last spawn comes 1.1 s after the
    /// call. The spawned object must carry UIFlyToPos.
    /// </summary>
    private IEnumerator EffectToHUD(string effectName_, Vector3 fromLocation_, Vector3 HUD_ObjectLocation_)
    {
        yield return new WaitForSeconds(0.5f);
        int couinter = 5;

        while (couinter > 0)
        {
            GameObject cObj = meVFXController.PlayEffects(effectName_, fromLocation_);
            cObj.GetComponent<UIFlyToPos>().FlyToPos((Vector2)fromLocation_, (Vector2)HUD_ObjectLocation_);
            UIRoot.root.hud.PlayFeedback(1);
            couinter--;
            yield return new WaitForSeconds(0.15f);
        }
    }

    public void PlayCoinToHUD(Vector3 startLocation)
    {
        base.StartCoroutine(this.CoinToHUD(startLocation));
    }

    public void PlayHUDtoSupply(Transform endPoint)
    {
        base.StartCoroutine(this.HUDtoSupply(endPoint));
    }

    /// <summary>
    /// Same pattern as EffectToHUD, using the Coin_ToHUD effect aimed at the HUD coin reference.
    /// </summary>
    private IEnumerator CoinToHUD(Vector3 location)
    {
        yield return new WaitForSeconds(0.50f);
        int couinter = 5;

        while (couinter > 0)
        {
            GameObject cObj = meVFXController.PlayEffects("Coin_ToHUD", location);
            cObj.GetComponent<UIFlyToPos>().FlyToPos((Vector2)location, UIRoot.root.hud.worldHud.coinRef);
            UIRoot.root.hud.PlayFeedback(1);
            couinter--;
            yield return new WaitForSeconds(0.15f);
        }
    }

    /// <summary>
    /// Starts at once and sends five supply effects 0.1 s apart from the HUD supply image to
    /// endPoint, playing the coin reward sound with each.
    /// </summary>
    private IEnumerator HUDtoSupply(Transform endPoint)
    {

        int couinter = 5;
        while (couinter > 0)
        {
            meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiCoinReward, false);
            GameObject cObj = meVFXController.PlayEffects("supply", hud.worldHud.supplyImage.transform.position);
            cObj.GetComponent<UIFlyToPos>().FlyToPos(hud.worldHud.supplyImage.transform, endPoint);
            couinter--;
            yield return new WaitForSeconds(0.1f);
        }
    }

    private void Update()
    {
        // The flag lets through at most one back press per second, and presses are ignored during
        // the in-game tutorial. ResetBackButton is an Invoke on scaled time, so while
        // Time.timeScale is 0 the key stays blocked until time resumes.
        if (Input.GetKeyDown(KeyCode.Escape) && !this.isbackButtonWorking && !meGameController.controller.isInGameTutorial())
        {
            this.isbackButtonWorking = true;
            base.Invoke("ResetBackButton", 1f);
            this.BackButtonPressed();
        }
    }

    private void ResetBackButton()
    {
        this.isbackButtonWorking = false;
    }

    private void OnApplicationPause(bool pause)
    {
        Debug.Log("App Pause :: " + pause);
        // Only the pause side is handled: both ad flags are set on pause, and nothing is cleared
        // on resume here.
        if (pause)
        {
            UIRoot.root.hud.isAdShowAndroid = true;
            UIRoot.root.preLevelSelect.isAdShowAndroidPrelevelSelect = true;
        }
    }

    /// <summary>
    /// Checks run in a fixed order and the first match ends the press, so moving a check changes
    /// which screen a back press reaches when several are open. The tutorials, rate-us, story,
    /// cloud sync, coin offer and sign-in screens block the key entirely; later checks each close
    /// one popup per press.
    /// </summary>
    private void BackButtonPressed()
    {
        if (this.tutorial.isTrashTutorial)
        {
            return;
        }
        if (this.tutorial.root.activeSelf || this.rateUs.root.activeSelf || UIProgressiveStoryController.instance.root.activeSelf || this.popups.infopopup.isUIAnimationPlaying() || UIRoot.root.uiCustomTutorial.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.cloudSyncPopup.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.coinOffer.root.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.settings.signInPanel.activeSelf)
        {
            return;
        }
        if (UIRoot.root.popups.settings.signOutPanel.activeSelf)
        {
            UIRoot.root.popups.settings.onSignOutNoButtonClick();
            return;
        }
        if (this.popups.holiEventWarningPopup.root.activeSelf)
        {
            this.popups.holiEventWarningPopup.OnHide();
            return;
        }
        if (this.popups.unlockCuisinePopup.root.activeSelf)
        {
            this.popups.unlockCuisinePopup.OnHide();
            return;
        }
        if (this.popups.dailyPopUp.root.activeSelf)
        {
            this.popups.dailyPopUp.OnClose();
            return;
        }
        // Skipped while the info popup is open or a pick-one-more choice is pending, so the press
        // goes on to the later checks.
        if (this.dailyRewardManager.root.activeSelf && !this.dailyRewardManager.isPickOneMore && !UIRoot.root.popups.infopopup.root.activeSelf)
        {
            this.dailyRewardManager.OnCloseButtonPress();
            return;
        }
        if (UIRoot.root.comboShop.root.activeSelf && !UIRoot.root.popups.infopopup.root.activeSelf)
        {
            UIRoot.root.comboShop.OnClose();
            return;
        }
        if (this.cuisineScreen.root.activeSelf)
        {
            this.cuisineScreen.BackButton();
            return;
        }
        // While any popup is mid-close, the remaining checks are skipped, although the popups
        // checked above are still handled.
        if (this.popups.isClosingAnyPopup())
        {
            return;
        }
        if (UIRoot.root.popups.outofSupplies.root.activeSelf)
        {
            UIRoot.root.popups.outofSupplies.OnHide();
            return;
        }
        if (this.resultScreen.root.activeSelf)
        {
            this.resultScreen.OnBackButtonPressed();
            return;
        }
        if (this.popups.uiinsufficienGems.root.activeSelf)
        {
            this.popups.uiinsufficienGems.OnHide();
            return;
        }
        if (this.popups.inSufficientCoinPopup.root.activeSelf)
        {
            this.popups.inSufficientCoinPopup.OnHide();
            return;
        }
        if (this.credit.root.activeSelf && UIRoot.root.popups.settings.root.activeSelf)
        {
            this.credit.Hide();
            return;
        }
        if (this.iapData.root.activeSelf)
        {
            this.iapData.Hide();
            return;
        }
        // Together with the later check that hides the quit panel, repeated back presses on the
        // home screen toggle the quit panel open and shut.
        if (this.homeScreen.root.activeSelf && !this.gameQuitPanel.root.activeSelf)
        {
            this.gameQuitPanel.Show();
            return;
        }
        if (this.cuisineScreen.root.activeSelf)
        {
            this.cuisineScreen.Hide();
            return;
        }
        if (this.gameQuitPanel.root.activeSelf && this.homeScreen.root.activeSelf)
        {
            this.gameQuitPanel.Hide();
            return;
        }
        // In the InGame or End state, the top of the navigation stack gets "OnClose", unless it is a
        // pre-level select. The first Northen levels are skipped while iMaxLevelSuccessPlayed is 1
        // or less.
        if (meGameController.controller.gameState == meGameController.GameState.InGame || meGameController.controller.gameState == meGameController.GameState.End)
        {
            if (!UIRoot.root.popups.backPanel.activeSelf && !UIRoot.root.tutorial.rectangularFocus.gameObject.activeInHierarchy)
            {
                if (meGameController.CurrentCusine != EnumCusine.Northen || meGameController.controller.iMaxLevelSuccessPlayed() > 1)
                {
                    if (this.navigations.LastRoot != null && !this.navigations.LastRoot.gameObject.GetComponent<UIPreLevelSelect>())
                    {
                        // SendMessage with default options logs an error if the last root has no
                        // OnClose method.
                        this.navigations.LastRoot.SendMessage("OnClose");
                        return;
                    }
                }
            }
        }
        if (this.preLevelSelect.root.activeSelf && !this.tutorial.isDisableStartButtons())
        {
            this.preLevelSelect.OnBackButton();
            // Closing the pre-level screen also hides a custom tutorial that is still showing.
            if (this.uiCustomTutorial.root.activeSelf)
            {
                this.uiCustomTutorial.HideCustomTutorial();
            }
            return;
        }
        if (this.holiPreLevelSelect.root.activeSelf && !this.tutorial.isDisableStartButtons())
        {
            Debug.Log("press holi back here...");
            this.holiPreLevelSelect.OnBackButton();
            return;
        }
        if (this.holiLevelSelect.isWorldMap)
        {
            this.holiLevelSelect.OnClose();
            return;
        }
        if (this.levelSelect.root.activeSelf)
        {
            this.levelSelect.OnBackButton();
        }
    }

    private void Awake()
    {
        // Set in Awake so that other components can use root from their Start onward.
        UIRoot.root = this;
    }

    /// <summary>
    /// Finds the UIRoot by scene search for callers that may run before Awake; FindObjectOfType
    /// returns null if no active UIRoot exists.
    /// </summary>
    public static void Init()
    {
        UIRoot.root = UnityEngine.Object.FindObjectOfType<UIRoot>();
    }

    private void Start()
    {
        // Keeps the screen from dimming for the whole session.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
        this.uiAudioSource = base.GetComponent<AudioSource>();
        this.globalAudio.Fade(this.uiAudio.menuAudioClip, 0.5f, true);
        this.loadingScreen.EnablePlay(false);
        // LoadInitialGame at 1 s runs before PlayLogo and StartLoading at 1.6 s; all three are
        // Invokes on scaled time.
        base.Invoke("PlayLogo", 1.6f);
        base.Invoke("StartLoading", 1.6f);
        // The navigation list starts empty here, so any entries added before Start are discarded.
        this.navigations.rootObjs = new List<GameObject>();
        this.MuteBackgroundAudio(meGameController.playerDaya.isMusicDisabled);
        this.MuteSFXAudio(meGameController.playerDaya.isSFXDisabled);
        // Subscribed here and removed in OnDisable; the story event leads to OnVideoEndCallback,
        // and loading completion leads to DisableLoading.
        Events.onStoryComplete += new Events.OnStoryComplete(this.OnStoryComplete);
        UIProgressbar.onLoadingComplete += new UIProgressbar.OnLoadingComplete(this.OnLoadingComplete);
        this.ScaleForNewResolution();
        Application.targetFrameRate = 60;
        base.Invoke("LoadInitialGame", 1f);
    }

    private void Callback()
    {
    }

    private void OnGameHide(bool isOnHide)
    {

    }

    private void OnDisable()
    {
        // A new delegate built from the same method compares equal, so this removes the handler
        // added in Start.
        Events.onStoryComplete -= new Events.OnStoryComplete(this.OnStoryComplete);
        UIProgressbar.onLoadingComplete -= new UIProgressbar.OnLoadingComplete(this.OnLoadingComplete);
    }

    private void CreateOrAppendLogs(string message)
    {
        // Appends to Logs.txt under persistentDataPath, creating the file if needed; no newline is
        // added between messages.
        string filePath = Application.persistentDataPath + "/Logs.txt";
        File.AppendAllText(filePath, message);
    }

    private void OnLoadingComplete()
    {
        this.DisableLoading();
    }

    private void OnStoryComplete()
    {
        this.OnVideoEndCallback();
    }

    public void PlayCommingSoon()
    {
        this.PlayLocationAudio(UIRoot.root.UiAudioSource, this.uiAudio.playButtonTap, false);
    }

    private void StartLoading()
    {
        this.loadingScreen.Show();
    }

    private void PlayLogo()
    {
        this.loadingScreen.AnimateLogo();
    }

    private void DisableLoading()
    {
        this.OnStartMenuPlayButton();
        meGameController.UpdateCurrencyAndUI(0, 0, 0, 0);
    }

    public void OnStartMenuPlayButton()
    {

        // On the first run the story plays with its music, and completion comes back through
        // Events.onStoryComplete into OnVideoEndCallback; later runs go there directly.
        if (!meGameController.playerDaya.isStoryPlayed)
        {
            this.globalAudio.Fade(this.uiAudio.storyAudioClip, 0.5f, true, true);
            this.storyTextPanel.SetActive(true);
            this.HideLoadingBar();
            this.backGround.SetActive(false);
            meMainStory.Instance.PlayStory();
        }
        else
        {
            this.OnVideoEndCallback();
        }
    }

    private void HideLoadingBar()
    {
        this.loadingScreen.Hide();
        this.loadingScreen.priyaCharacter.SetActive(false);
        this.loadingScreen.logoObject.gameObject.SetActive(false);
    }

    public void OnVideoEndCallback()
    {
        this.DestroyStoryPanel();
        this.backGround.SetActive(true);
        this.HideLoadingBar();
        meGameController.playerDaya.isStoryPlayed = true;
        this.storyTextPanel.SetActive(false);
        UIBGScale.instance.SetMainBG();
        UIRoot.root.hud.worldHud.Show();
        this.homeScreen.Show();
        // GPS sign-in starts only for a player who is not logged in and has not yet been shown the
        // cloud sync warning.
        if (!meGameController.playerDaya.isLogedInGPS && !meGameController.playerDaya.isCloudSyncWarningShown)
        {
            meGpsController.instance.AuthenticateUserForGPS();
        }
    }

    public void LoadInitialGame()
    {
        UIBGScale.instance.SetMainBG();
        UIRoot.root.hud.worldHud.Show();
        this.homeScreen.Show();
        base.Invoke("CheckForExistingUserTutorial", 0.25f);
        meGameController.controller.pluginManager.videoAd.IsAdAvailable(WatchAdsType.Gems);
    }

    private void CheckForExistingUserTutorial()
    {
        UIRoot.root.uiCustomTutorial.ShowExistingUserTutorial();
    }

    private void DestroyStoryPanel()
    {
        // Restarts the menu music only if another clip, compared by name, is playing, so menu
        // music that is already on is not restarted.
        if (globalAudio.Clip.name != uiAudio.menuAudioClip.name)
        {
            globalAudio.Fade(uiAudio.menuAudioClip, 0.5f, true, true);
        }
        if (this.storyPanel != null)
        {
            UnityEngine.Object.DestroyImmediate(this.storyPanel);
        }
    }

    public void ClearNavigations()
    {
        this.navigations.rootObjs = new List<GameObject>();
    }

    public void OpenMarket()
    {
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiButtonTap, false);
        this.uiMarketButton = true;
        this.market.Show();
        this.backGround.SetActive(true);
    }

    #region NAVIGATION
    /// <summary>
    /// An object already at the top is ignored; one lower in the list is removed first so it is
    /// never listed twice. The current top then gets HideRoot by SendMessage before obj is added
    /// through navigations.Add.
    /// </summary>
    public void AddNavigations(GameObject obj)
    {
        if (this.navigations.rootObjs.Contains(obj))
        {
            if (obj == this.navigations.LastRoot)
            {
                return;
            }
            this.navigations.rootObjs.Remove(obj);
        }
        if (this.navigations.LastRoot != null)
        {
            this.navigations.LastRoot.SendMessage("HideRoot");
        }
        this.navigations.Add(obj);
    }

    /// <summary>
    /// The replacement goes to the end, not to the old position: with [A, B, C], replacing B by D
    /// gives [A, C, D]. Only the first match of from is removed.
    /// </summary>
    public void ReplaceNavigationFromTo(GameObject from, GameObject to)
    {
        this.navigations.rootObjs.Remove(from);
        this.navigations.rootObjs.Add(to);
    }

    /// <summary>
    /// Resets the list to exactly two entries: the world map, then gameobj.
    /// </summary>
    public void ReplaceNavigationToWorldMap(GameObject gameobj)
    {
        this.navigations.rootObjs.Clear();
        this.navigations.rootObjs.Add(UIRoot.root.worldMap.gameObject);
        this.navigations.rootObjs.Add(gameobj);
    }

    public void RemoveNavigation(GameObject gameobj)
    {
        this.navigations.rootObjs.Remove(gameobj);
    }

    #endregion NAVIGATION

    /// <summary>
    /// The visible world width is twice the orthographic size times the aspect ratio, and it is
    /// divided by 18.25. A size-5 camera at 1920 x 1080 sees 17.78 units, a ratio of 0.97, so
    /// nothing changes. At 2340 x 1080 it sees 21.67 units, a ratio of 1.19, so the combo offer,
    /// shop and market panels are set to ScaleForOddRes. This needs Camera.main, and below a ratio
    /// of 1 the panels are left untouched.
    /// </summary>
    public void ScaleForNewResolution()
    {
        float SCALE_RATIO = 18.25f;
        float viewHeight = Camera.main.orthographicSize * 2f;
        float viewWidth = viewHeight / Screen.height * Screen.width;
        Vector3 localScale = new Vector3(1f, 1f, 1f);
        localScale.x = viewWidth / SCALE_RATIO;
        localScale.y = localScale.x;
        if (localScale.x >= 1f || localScale.y >= 1f)
        {
            this.ComboOffer.transform.localScale = new Vector3(ScaleForOddRes, ScaleForOddRes, 1f);
            this.shoppanel.transform.localScale = new Vector3(ScaleForOddRes, ScaleForOddRes, 1f);
            this.marketpanel.transform.localScale = new Vector3(ScaleForOddRes, ScaleForOddRes, 1f);
        }
    }
}
