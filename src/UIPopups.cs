/*
 * Holds references to the popup panels and the shared back panel, and resolves a back-button press
 * by closing the first open popup in a fixed priority order. isClosingAnyPopup returns true when
 * the press was handled, including cases that swallow it without closing anything, and false only
 * when no checked popup applies. ActiveLoadingBar just toggles the purchase-progress object.
 */
using UnityEngine;


public class UIPopups : MonoBehaviour
{
	public GameObject backPanel;
	public GameObject dailyChallengePanel;
	public GameObject iapProgressObject;

	public UIPause pausemenu;
	public UIPopupsWarning warning;
	public UIPopupInfo infopopup;
	public UIFoodProcess foodProcess;
	public UISettingsPanel settings;
	public UIVideoAdAI VidAdAi;
	public UIGameInfo gameInfo;
	public CloudSyncWarningPopup cloudSyncPopup;
	public UIDailyChallengePopUp dailyPopUp;

	public UnlockCuisinePopup unlockCuisinePopup;

	public UIOutofSupplies outofSupplies;
	public UIInsufficientGemsPopup uiinsufficienGems;
	public UIInsufficientCoin inSufficientCoinPopup;

	public meSpecialOffer specialOff;

	public RestorePurchaseToast restoreToast;

    //HOLI EVENT POPUPS
    public HoliInfoPopup holiEventInfoScreen;
    public StreakLostPopup holiStreakPopup;
    public UIGameInfo holiGameInfo;
    public HoliRewardUnlockPopup holiRewardPopup;
    public HoliEventWarningPopup holiEventWarningPopup;

    public void ActiveLoadingBar(bool say)
	{
		iapProgressObject.SetActive(say);
		Debug.Log ("Active loading" + say);
	}

	/// <summary>
	/// The HUD gem-ad button is refreshed on every call. Warning, info and food-process popups are
	/// checked first, so with a warning open over an info popup one press closes only the warning.
	/// </summary>
	public bool isClosingAnyPopup()
	{
		UIRoot.root.hud.SetHUDGemAdsButton();

		if (warning.root.activeSelf) {

			warning.OnCloseButton ();
			return true;
		}

		if (infopopup.root.activeSelf) {

			infopopup.OnCloseButton ();
			return true;
		}

		if (foodProcess.root.activeSelf) {
			foodProcess.OnCloseButton ();
			return true;
		}

		// Every settings branch requires the credit screen to be closed; when it is open none
		// match and checking continues. Each branch tests one sub-panel state: the sign-out panel
		// answers No, plain settings hides, the sign-in panel or a pending sign-in check swallows
		// the press, and data reset answers No.
		if (settings.root.activeSelf && settings.signOutPanel.activeSelf && !settings.signInPanel.activeSelf && !settings.dataResetPanel.activeSelf && !settings.isCheckingForSingnIn && !UIRoot.root.credit.root.activeSelf) {

			settings.onSignOutNoButtonClick ();
			return true;
		}

		if (settings.root.activeSelf && !settings.signOutPanel.activeSelf && !settings.signInPanel.activeSelf && !settings.dataResetPanel.activeSelf && !settings.isCheckingForSingnIn && !UIRoot.root.credit.root.activeSelf) {

			settings.OnHide ();
			return true;
		}

		if (settings.root.activeSelf && !settings.signOutPanel.activeSelf && settings.signInPanel.activeSelf && !settings.dataResetPanel.activeSelf && !settings.isCheckingForSingnIn && !UIRoot.root.credit.root.activeSelf) {

			return true;
		}

		if (settings.root.activeSelf && !settings.signOutPanel.activeSelf && !settings.signInPanel.activeSelf && settings.dataResetPanel.activeSelf && !settings.isCheckingForSingnIn && !UIRoot.root.credit.root.activeSelf) {

			settings.onDataResetNoButtonClick();
			return true;
		}

		if (settings.root.activeSelf && !settings.signOutPanel.activeSelf && !settings.signInPanel.activeSelf && !settings.dataResetPanel.activeSelf && settings.isCheckingForSingnIn && !UIRoot.root.credit.root.activeSelf) {

			return true;
		}

		if (settings.root.activeSelf && !settings.signOutPanel.activeSelf && !settings.signInPanel.activeSelf && !settings.dataResetPanel.activeSelf && !settings.isCheckingForSingnIn && !UIRoot.root.credit.root.activeSelf) {

			return true;
		}

		// During play or pause, with no tutorial or start/end game-info panel showing, back
		// toggles pause: it resumes if the pause menu shows, otherwise it opens it.
		if (meGameController.controller.gameState == meGameController.GameState.InGame || meGameController.controller.gameState == meGameController.GameState.Pause) {
			if(!UIRoot.root.tutorial.root.activeSelf && !UIRoot.root.popups.gameInfo.startObject.activeSelf && !UIRoot.root.popups.gameInfo.endObject.activeSelf && !UIRoot.root.popups.holiGameInfo.startObject.activeSelf && !UIRoot.root.popups.holiGameInfo.endObject.activeSelf){

					if (pausemenu.isShowingPause) {

						pausemenu.onResumeButtonClicked ();
						return true;

					} else {
						
                        UIRoot.root.hud.onPauseButtonClicked ();
                        UIRoot.root.isbackButtonWorking = false;
						
                        return true;
					}
				

			}
		}

		if (VidAdAi.root.activeSelf) {

			VidAdAi.OnCloseButton ();
			return true;
		}

		if (dailyPopUp.root.activeSelf) {

			dailyPopUp.OnClose ();
			return true;
		}

        // The Holi reward popup takes precedence over the Holi info screen; if neither is open,
        // the press is left unhandled.
        if (holiRewardPopup.root.activeSelf)
            holiRewardPopup.OnHide();
        else
        if (holiEventInfoScreen.root.activeSelf)
            holiEventInfoScreen.OnHide();
        else
            return false;

        return true;
	}
}
