/*
 * Runs the settings popup: audio toggles, the meGpsController sign-in and sign-out flow, a data
 * reset that restarts the game, a settings/news tab switch, social links and purchase restore.
 * Show locks the world HUD currency and daily challenge buttons and hides the home screen, and
 * Hide undoes each of those, so the two must stay paired. Delayed steps go through Invoke with
 * method names as strings, so renaming an invoked method breaks it without a compile error. The
 * isCheckingForSingnIn flag is shared by the sign-in click, the delayed login check, the sign-in
 * failed event and the sync confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UISettingsPanel : UIBaseProperty
{
	public UIToggle toggleMusic;

	public UIToggle toggleSFX;

	public UIToggle togglePushNoti;

	public UIToggle toggleGPG;

	public Text versionText;

	public GameObject settingPanel;

	public GameObject newsPanel;

	public bool isCurrentTab;

	public GameObject settingBG;

	public GameObject newsBG;

	public GameObject signOutPanel;

	public GameObject signInPanel;

	public GameObject dataResetPanel;

	public Button creditButton;

	/// <summary>
	/// Becomes true on a sign-in click and is cleared when CheckUserAlreadyLogin runs half a second
	/// later, when a sign-in failure event arrives, or when the data sync is confirmed.
	/// </summary>
	public bool isCheckingForSingnIn;

	private Text buildNo;

	public Text appInstanceId;

	public GameObject connect;

	public GameObject Restore;

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps the failure handler attached only
	/// while the panel object is active.
	/// </summary>
	private void OnEnable()
	{
		Events.onGPGSignInFailed += OnGPGSSignInCancelled;
	}

	private void OnDisable()
	{
		Events.onGPGSignInFailed -= OnGPGSSignInCancelled;
	}

	private void OnGPGSSignInCancelled()
	{
		isCheckingForSingnIn = false;
	}

	public override void Show()
	{
		// No separator is added, so the label is "Version" followed directly by the version
		// string.
		versionText.text = "Version" + Application.version;
		Debug.Log(" @@@@@@Version : " + Application.version);
		UIRoot.root.hud.worldHud.gemVideoRoot.SetActive(value: false);
		toggleMusic.SetState(meGameController.playerDaya.isMusicDisabled);
		toggleSFX.SetState(meGameController.playerDaya.isSFXDisabled);
		creditButton.interactable = true;
		UIRoot.root.hud.worldHud.btnCoin.interactable = false;
		UIRoot.root.hud.worldHud.btnGem.interactable = false;
		UIRoot.root.hud.worldHud.btnSupply.interactable = false;
		UIRoot.root.hud.worldHud.dailyChallengeButton.interactable = false;
		UIRoot.root.hud.worldHud.dailyChallengeButton.GetComponent<Animator>().SetTrigger("Out");
		base.Show();
		// Runs after base.Show, so the sign-in toggle is re-read from the current login state each
		// time the panel opens.
		setGPGUI();
		connect.gameObject.SetActive(true);
		Restore.gameObject.SetActive(false);
		UIRoot.root.popups.backPanel.SetActive(true);
		toggleMusic.SetState(meGameController.playerDaya.isMusicDisabled);
		toggleSFX.SetState(meGameController.playerDaya.isSFXDisabled);
		UIRoot.root.homeScreen.Hide();
		Debug.Log("Setting...");
	}

	public override void Hide()
	{
		UIRoot.root.popups.backPanel.SetActive(value: false);
		UIRoot.root.hud.SetHUDGemAdsButton();
		UIRoot.root.hud.worldHud.btnCoin.interactable = true;
		UIRoot.root.hud.worldHud.btnGem.interactable = true;
		UIRoot.root.hud.worldHud.btnSupply.interactable = true;
		UIRoot.root.hud.worldHud.dailyChallengeButton.interactable = true;
		UIRoot.root.hud.worldHud.dailyChallengeButton.GetComponent<Animator>().SetTrigger("In");
		base.Hide();
		UIRoot.root.homeScreen.Show();
	}

	public void OnHide()
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut);
		// The panel stays up for 0.1 s after the popup-out sound starts; "Hide" is looked up by
		// name.
		Invoke("Hide", 0.1f);
	}

	public void setGPGUI()
	{
		Debug.Log("gpgs : " + meGameController.playerDaya.isLogedInGPS + " " + meGpsController.instance.CheckUserLoggedIn());
		// The toggle gets false when either the saved isLogedInGPS flag or the live
		// meGpsController check reports a login, and true only when both say logged out.
		if (meGameController.playerDaya.isLogedInGPS || meGpsController.instance.CheckUserLoggedIn())
		{
			toggleGPG.SetState(false);
		}
		else
		{
			toggleGPG.SetState(true);
		}
	}

	public void OnGooglePlayButtonClick()
	{
		// Offline, the entry-0 info popup is shown and neither sign-in nor sign-out is attempted.
		if (meGameController.controller.pluginManager.checkInternetAvailability())
		{
			// A live login opens the sign-out confirmation; otherwise sign-in is started and
			// checked again 0.5 s later.
			if (meGpsController.instance.CheckUserLoggedIn())
			{
				signOutPanel.gameObject.SetActive(value: true);
			}
			else
			{
				meGpsController.instance.StartGPSController();
				Invoke("CheckUserAlreadyLogin", 0.5f);
				// Set after scheduling but before the delayed check runs, so the flag is true
				// during that half second.
				isCheckingForSingnIn = true;
			}
		}
		else
		{
			UIRoot.root.popups.infopopup.ShowGeneralInfo(0, UIRoot.root.popups.infopopup.popUpDataList[0].Title, UIRoot.root.popups.infopopup.popUpDataList[0].Descriptaion, "OK", null).Show();
		}
	}

	private void CheckUserAlreadyLogin()
	{
		Debug.Log("GPG 2: CheckUserAlreadyLogin Called From Setting " + meGameController.playerDaya.isLogedInGPS);
		// Authentication is requested and the checking flag is cleared straight away by reusing
		// the cancel handler, whatever the outcome.
		meGpsController.instance.AuthenticateUserForGPS();
		OnGPGSSignInCancelled();
		Debug.Log("Inside GPS: already logged in----");
	}

	public void onSignOutYesButtonClick()
	{
		if (meGameController.controller.pluginManager.checkInternetAvailability())
		{
			meGpsController.instance.signOut();
			// The "GiveSignin" preference is reset to 0 here and in the data reset.
			PlayerPrefs.SetInt("GiveSignin", 0);
			return;
		}
		string title = UIRoot.root.popups.infopopup.popUpDataList[0].Title;
		string descriptaion = UIRoot.root.popups.infopopup.popUpDataList[0].Descriptaion;
		string button = "OK";
		UIRoot.root.popups.infopopup.ShowGeneralInfo(0, title, descriptaion, button, null).Show();
	}

	public void onSignOutNoButtonClick()
	{
		signOutPanel.gameObject.SetActive(value: false);
	}

	public void OnDataSyncConfirmAfterSignIn()
	{
		isCheckingForSingnIn = false;
		Invoke("RestartGame", 0.3f);
	}

	public void onDataReset()
	{
		dataResetPanel.SetActive(value: true);
	}

	public void onDataResetYesButtonClick()
	{
		if (meGameController.controller.pluginManager.checkInternetAvailability())
		{
			Debug.Log("GPG : Data Reset called form setting panel");
			// Only this preference depends on connectivity; the local reset below runs online or
			// offline.
			PlayerPrefs.SetInt("GiveSignin", 0);
		}
		// The unlimited-life purchase is carried over into the fresh PlayerData, so a reset keeps
		// it; every other field starts from PlayerData defaults.
		bool isUnlimitedLifePurchased = meGameController.playerDaya.isUnlimitedLifePurchased;
		meGameController.playerDaya = new PlayerData();
		meGameController.playerDaya.isUnlimitedLifePurchased = isUnlimitedLifePurchased;
		PlayerPrefs.SetInt("FirstTimeForceAds", 0);
		if (meDailyChallengeController.dailyData.currentList != null)
		{
			for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
			{
				// Each current task's progress key is taskName + "_" + id, e.g. a task "cook" with
				// id 3 clears the key "cook_3".
				PlayerPrefs.SetInt(meDailyChallengeController.dailyData.currentList[i].taskName + "_" + meDailyChallengeController.dailyData.currentList[i].id, 0);
			}
			meDailyChallengeController.dailyData.currentList = new System.Collections.Generic.List<meTask>();
		}
		if (meDailyChallengeController.dailyData.unavaliableList != null)
		{
			meDailyChallengeController.dailyData.unavaliableList = new System.Collections.Generic.List<meTask>();
		}
		DataLoaderController.instance.Save();
		meDailyChallengeController.instace.Save();
		// The cloud copy is reset only when online and signed in; otherwise only the local saves
		// above change.
		if (LoadingController.instance.checkInternetAvailability() && meGpsController.instance.CheckUserLoggedIn())
		{
			Debug.Log("GPG : Inside saveDataToCloud Called from Setting Panel");
			meGpsController.instance.ResetPlayerData();
		}
		// The scene reloads 0.5 s later through RestartGame.
		Invoke("RestartGame", 0.5f);
	}

	private void RestartGame()
	{
		Debug.Log("My Reload Game...");
		// Set before LoadScene(0), which reloads build index 0 from the start.
		meAnalyticsManager.isGameRestart = true;
		SceneManager.LoadScene(0);
	}

	public void onDataResetNoButtonClick()
	{
		dataResetPanel.SetActive(value: false);
	}

	public void OnSettingPanel()
	{
		settingPanel.SetActive(value: true);
		newsPanel.SetActive(value: false);
		isCurrentTab = false;
		ChangeCurrentTabColour();
	}

	public void OnNewsPanel()
	{
		isCurrentTab = true;
		newsPanel.SetActive(value: true);
		settingPanel.SetActive(value: false);
		ChangeCurrentTabColour();
	}

	public void OnCreditsButton()
	{
		UIRoot.root.PlayCommingSoon();
		UIRoot.root.credit.Show();
	}

	/// <summary>
	/// isCurrentTab true means the news tab is showing: the shown tab's background is white and the
	/// other is greyed to RGB 180 with full alpha.
	/// </summary>
	private void ChangeCurrentTabColour()
	{
		if (!isCurrentTab)
		{
			newsBG.GetComponent<Image>().color = new Color32(180, 180, 180, byte.MaxValue);
			settingBG.GetComponent<Image>().color = new Color(1f, 1f, 1f);
		}
		else
		{
			settingBG.GetComponent<Image>().color = new Color32(180, 180, 180, byte.MaxValue);
			newsBG.GetComponent<Image>().color = new Color(1f, 1f, 1f);
		}
	}

	public void OnMusicClick()
	{
		UIRoot.root.PlayCommingSoon();
		// isMusicDisabled is a "disabled" flag, so each click flips it and the toggle, background
		// mute and save all take the new value.
		meGameController.playerDaya.isMusicDisabled = !meGameController.playerDaya.isMusicDisabled;
		toggleMusic.SetState(meGameController.playerDaya.isMusicDisabled);
		UIRoot.root.MuteBackgroundAudio(meGameController.playerDaya.isMusicDisabled);
		meGameController.controller.Save();
	}

	public void OnSFXClick()
	{
		UIRoot.root.PlayCommingSoon();
		meGameController.playerDaya.isSFXDisabled = !meGameController.playerDaya.isSFXDisabled;
		toggleSFX.SetState(meGameController.playerDaya.isSFXDisabled);
		// When meAudioController.Instance exists it mutes the in-game sound effects; otherwise
		// UIRoot mutes its own; both paths save.
		if (meAudioController.Instance != null)
		{
			meAudioController.Instance.MuteInGameSFX(meGameController.playerDaya.isSFXDisabled);
			meGameController.controller.Save();
		}
		else
		{
			UIRoot.root.MuteSFXAudio(meGameController.playerDaya.isSFXDisabled);
			meGameController.controller.Save();
		}
	}

	public void OnPushNotification()
	{
	}

	/// <summary>
	/// Each social button plays the tap sound and opens its link 0.15 s later through a named
	/// Invoke.
	/// </summary>
	public void OnFeedBackButton()
	{
		UIRoot.root.PlayCommingSoon();
		Invoke("TaketoURL", 0.15f);
	}

	public void OnFbButton()
	{
		UIRoot.root.PlayCommingSoon();
		Invoke("FacebookURL", 0.15f);
	}

	public void OnTwitterButton()
	{
		UIRoot.root.PlayCommingSoon();
		Invoke("TwitterURL", 0.15f);
	}

	public void OnYouTubeButton()
	{
		UIRoot.root.PlayCommingSoon();
		Invoke("YoutubeURL", 0.15f);
	}

	public void TaketoURL()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}

	public void FacebookURL()
	{
		Application.OpenURL("https://social.example/gamepage");
	}

	public void TwitterURL()
	{
		Application.OpenURL("https://microblog.example/studio");
	}

	public void YoutubeURL()
	{
		Application.OpenURL("https://video.example/channel/studio");
	}

	public void RestorePurchaseButton()
	{
		// 0 is NetworkReachability.NotReachable, so any carrier or local network connection counts
		// as online here, unlike the pluginManager check used elsewhere.
		if (Application.internetReachability != 0)
		{
			LorroNix.Purchasing.PurchasingManager.Instance.RestorePurchases(OnPurchase);
			return;
		}
		string title = UIRoot.root.popups.infopopup.popUpDataList[0].Title;
		string descriptaion = UIRoot.root.popups.infopopup.popUpDataList[0].Descriptaion;
		string button = "OK";
		UIRoot.root.popups.infopopup.ShowGeneralInfo(0, title, descriptaion, button, null).Show();
	}

	/// <summary>
	/// Receives the restore result: true shows popup entry 5 and false entry 6, both handed the
	/// warning popup object and the "OnCloseButton" method name.
	/// </summary>
	private void OnPurchase(bool isPurchase)
	{
		if (isPurchase)
		{
			string title = UIRoot.root.popups.infopopup.popUpDataList[5].Title;
			string descriptaion = UIRoot.root.popups.infopopup.popUpDataList[5].Descriptaion;
			string button = "OK";
			UIRoot.root.popups.infopopup.ShowGeneralInfo(0, title, descriptaion, button, UIRoot.root.popups.warning.gameObject, "OnCloseButton").Show();
			Debug.Log("IAP : On Restore Purchase Sucess Popup Called here");
		}
		else
		{
			string title2 = UIRoot.root.popups.infopopup.popUpDataList[6].Title;
			string descriptaion2 = UIRoot.root.popups.infopopup.popUpDataList[6].Descriptaion;
			string button2 = "OK";
			UIRoot.root.popups.infopopup.ShowGeneralInfo(0, title2, descriptaion2, button2, UIRoot.root.popups.warning.gameObject, "OnCloseButton").Show();
			Debug.Log("IAP : On Restore Complete Popup Called here");
		}
	}
}
