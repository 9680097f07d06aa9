/*
 * Pause menu for a level: opening it pauses the HUD timer through PauseMenu.Show, and closing
 * plays an "Out" animation and hides the menu half a second later. Resume restores the time scale
 * and puts the game state back to InGame after the same delay; quitting asks for confirmation
 * through the warning popup and keeps the timer paused. The sound and music buttons flip the
 * player's saved disabled flags and refresh the toggles.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPause : MonoBehaviour
{
    public PauseMenu menu;
    public Button HomeButton;
    public Button ResumeButton;
	public Text txHeader;
	public Text txHeaderLevel;
    public UIToggle toggleSFX;
    public UIToggle toggleMusic;

    public bool isShowingPause;
    /// <summary>
    /// Set by the quit path so that HidePause pauses the timer again after menu.Hide clears it.
    /// </summary>
    private bool keepTimerPaused;
    public void onResumeButtonClicked()
	{
	    // Home stays disabled through the half-second close.
	    HomeButton.interactable = false;
        Time.timeScale = 1;
        OnClose();
        // The state change waits 0.5 seconds, the same delay OnClose uses for HidePause.
        Invoke("OnResume",0.5f);
	}

    private void OnResume()
    {
        meGameController.controller.gameState = meGameController.GameState.InGame;
    }

    public void onCloseButtonClicked()
    {
        ResumeButton.interactable = false;
        OnClose();
        UIRoot.root.resultScreen.foodTrashAmount = 0; 
        UIRoot.root.resultScreen.foodTrashCount = 0;
        // The warning gets a target object and a method name: RresetTime on the HUD for the
        // special event, ShowLevelFailfromPauseQuit on the pre-level screen otherwise.
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine)
        {
            UIRoot.root.popups.warning.SetWarningMessage("LEVEL QUIT", "Quitting will reset your event progress\nDo you really want to quit?", UIRoot.root.hud.gameObject, "RresetTime", false);
        }
        else
        {
            UIRoot.root.popups.warning.SetWarningMessage("LEVEL QUIT", "Do you really want to quit the level?", UIRoot.root.preLevelSelect.gameObject, "ShowLevelFailfromPauseQuit", false);
        }
        UIRoot.root.hud.ingameHud.bpauseTimer = true;
        keepTimerPaused = true;
    }

    public void OnClose()
    {
        isShowingPause = false;
        menu.root.GetComponent<Animator>().SetTrigger("Out");
        Invoke("HidePause", .5f);
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiPopupOut, false);
    }

    public void Show()
    {
         // Home stays disabled in Northen cuisine until iMaxLevelSuccessPlayed() reaches 2.
         if (meGameController.CurrentCusine == EnumCusine.Northen && meGameController.controller.iMaxLevelSuccessPlayed() < 2 )
         {
             HomeButton.interactable = false;
         }
         else
         {
             HomeButton.interactable = true;
         }
        ResumeButton.interactable = true;
        UIRoot.root.preLevelSelect.isGameQuitFromMiddle = false;
        isShowingPause = true;
        menu.Show();
		updateButtons ();
        menu.root.GetComponent<Animator>().SetTrigger("In");
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiPopupIn, false);
		txHeaderLevel.text = "LEVEL " + meGameController.CuisineInfo.currentLevel;
    }

    private void HidePause()
    {
        menu.Hide();
        // menu.Hide sets bpauseTimer to false; on the quit path this sets it back to true and
        // clears the flag for the next close.
        if (keepTimerPaused)
        {
            keepTimerPaused = false;
            UIRoot.root.hud.ingameHud.bpauseTimer = true;
        }
    }

	public void updateButtons()
	{
		// Each toggle is given the disabled flag, not an enabled one.
		toggleMusic.SetState(meGameController.playerDaya.isMusicDisabled);
		toggleSFX.SetState(meGameController.playerDaya.isSFXDisabled);
	}

    public void onSoundButtonClicked()
	{
		UIRoot.root.PlayCommingSoon ();
        meGameController.playerDaya.isSFXDisabled = !meGameController.playerDaya.isSFXDisabled;
		toggleSFX.SetState( meGameController.playerDaya.isSFXDisabled );
        meAudioController.Instance.AudioUpdate();

    }
    public void onMusicButtonClicked()
	{
		UIRoot.root.PlayCommingSoon ();
        meGameController.playerDaya.isMusicDisabled = !meGameController.playerDaya.isMusicDisabled;
		toggleMusic.SetState( meGameController.playerDaya.isMusicDisabled );

        UIRoot.root.MuteBackgroundAudio(meGameController.playerDaya.isMusicDisabled);
    }
    public void OnHomeButtonPressed()
    {
        menu.Hide();
        UIRoot.root.navigations.rootObjs.Clear();
        UIRoot.root.homeScreen.Show();
    }
    public void OnNextButtonPressed()
    {
        menu.Hide();
        UIRoot.root.resultScreen.OnNextButton();
    }
}

[Serializable]
public class PauseMenu : meUI.UIProperty
{
    /// <summary>
    /// Every show pauses the HUD timer and every hide resumes it, whichever path opened the menu.
    /// </summary>
    public override void Show()
    {
        UIRoot.root.hud.ingameHud.bpauseTimer = true;
        UIRoot.root.popups.backPanel.SetActive(true);
        base.Show();
    }

    public override void Hide()
    {
        UIRoot.root.hud.ingameHud.bpauseTimer = false;
        UIRoot.root.popups.backPanel.SetActive(false);
        base.Hide();
    }
}
