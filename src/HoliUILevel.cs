using UnityEngine;

/// <summary>
/// The special event's level map (on the world map object, UIRoot.worldMap). Event levels are
/// played in a row; a lost level starts the event again (the streak-lost popup says so), and gifts
/// wait at levels 3, 5 and 7 (HoliRewardUnlockPopup; PlayerPrefs "HoliRewardStatus" holds the last
/// gift claimed). block1 is shown while the event runs, block2 once the last gift is claimed.
/// </summary>
public class HoliUILevel : UIBaseProperty
{
    public GameObject block1;
    public GameObject block2;
    // Marks on the map for the claimed gifts of levels 3, 5 and 7.
    public GameObject gift3Claimed;
    public GameObject gift5Claimed;
    public GameObject gift7Claimed;

    // Whether the level select shows the event button.
    public bool isHoliButtonActive;
    // True while the map is on screen.
    public bool isWorldMap;
    // Set by the event result screen before Show.
    public bool isLevelLoose;
    public bool isPlayUnlockAudio;
    // The player's own cuisine, given back when the event is left.
    private EnumCusine playerCuisine;

    /// <summary>
    /// The level select's event button: the event becomes the cuisine and its kitchen loads; the map is
    /// the bottom of the navigation stack while the event runs.
    /// </summary>
    public void OnEventButton()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.holiEventButton, false);
        playerCuisine = meGameController.CurrentCusine;
        meGameController.CurrentCusine = EnumCusine.SpecialEventCuisine;
        meGameController.controller.LoadCusineGeomatry();
        UIRoot.root.levelSelect.HideRoot();
        Show();
        UIRoot.root.ReplaceNavigationToWorldMap(gameObject);
    }

    /// <summary>
    /// The back key and the map's home button leave the event: the player's cuisine and its kitchen
    /// come back with the home screen.
    /// </summary>
    public void OnClose()
    {
        HideRoot();
        meGameController.CurrentCusine = playerCuisine;
        meGameController.controller.LoadCusineGeomatry();
        UIRoot.root.navigations.rootObjs.Clear();
        UIRoot.root.homeScreen.Show();
        UIRoot.root.homeScreen.OnCurrentCuisine();
    }

    public override void Show()
    {
        base.Show();
        isWorldMap = true;
        if (isLevelLoose)
        {
            isLevelLoose = false;
            meGameController.CuisineInfo.levels.Clear();
            UIRoot.root.popups.holiStreakPopup.Show();
        }
        CheckCollectedGifts();
        int levelReached = meGameController.controller.iMaxLevelSuccessPlayed();
        if ((levelReached == 3 || levelReached == 5 || levelReached == 7) && PlayerPrefs.GetInt("HoliRewardStatus") < levelReached)
        {
            UIRoot.root.popups.holiRewardPopup.OnShow();
        }
        // The result screen asks for the unlock sound just after Show.
        Invoke("PlayUnlockAudio", 0.5f);
    }

    private void PlayUnlockAudio()
    {
        if (isPlayUnlockAudio)
        {
            isPlayUnlockAudio = false;
            meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiLevelFlash, false);
        }
    }

    public override void Hide()
    {
        isWorldMap = false;
        base.Hide();
    }

    public override void HideRoot()
    {
        isWorldMap = false;
        base.HideRoot();
    }

    /// <summary>
    /// Shown again by the navigation stack when a screen above it closes.
    /// </summary>
    public override void ShowRoot()
    {
        root.SetActive(true);
        isWorldMap = true;
        CheckCollectedGifts();
    }

    public void ShowRootReverse()
    {
        ShowRoot();
    }

    public void CheckCollectedGifts()
    {
        int giftClaimed = PlayerPrefs.GetInt("HoliRewardStatus");
        gift3Claimed.SetActive(giftClaimed >= 3);
        gift5Claimed.SetActive(giftClaimed >= 5);
        gift7Claimed.SetActive(giftClaimed >= 7);
        block1.SetActive(giftClaimed < 7);
        block2.SetActive(giftClaimed >= 7);
    }

    /// <summary>
    /// The map's play button: loads the next event level and opens the event pre-level screen.
    /// </summary>
    public void OnPlayLevel()
    {
        int level = meGameController.controller.iMaxLevelSuccessPlayed() + 1;
        meGameController.CuisineInfo.currentLevel = level;
        LevelConfigure.getInstance.LoadLevel(level);
        MeCoinCounter.InitiateStarScores();
        Events.onLevelLoad();
        UIRoot.root.holiPreLevelSelect.ShowScreen();
    }
}
