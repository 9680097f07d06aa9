/*
 * Controls a tutorial overlay with four panels under one root. ShowPowerUpSelectionTut and
 * ShowDailyChallengeTut each activate the root with just their own panel, and HideExistingTutorial
 * turns all of them off. Claiming the gem reward grants 20 through the second currency argument,
 * may mark the power-up selection tutorial finished, and plays a gem effect toward the HUD. Hiding
 * the overlay at level 6 either marks the daily challenge tutorial finished or opens the daily
 * popup. The existing-user panel pages through a sprite array on button presses.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UICustomTutorial : MonoBehaviour {

	public GameObject root;
	[SerializeField] private GameObject powerUpSelectionTut;
	[SerializeField] private GameObject dailyChallengeTut;
	[SerializeField] private GameObject existingUserTut;
	[SerializeField] private GameObject whatsNewInME;

	[Header("----------- Existing User Tutorial ---------")]
	[SerializeField] private Image existUserTutImageUI;
	[SerializeField] private Sprite[] existingUserTutSprites;

	private int noOfTutCompleted;
	private bool shouldShowExitingUserTutorial;

	/// <summary>
	/// Effect name passed to PlayRewardCollectedEffect when the gem reward flies to the HUD.
	/// </summary>
	private const string gemToHudEffectName = "diamond";

	private void Start ()
	{
		CheckIfPlayerIsExistingUserOrNot();
	}

	void OnClaimGemReward()
	{
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiButtonTap, false);
		meGameController.UpdateCurrencyAndUI(0, 20, 0, 0);
		Debug.Log("@@ ** @@ ** @@ Claim for gems..");
		meAnalyticsManager.Instance.SetAfterLevel4TutorialFreeGems("20");
		HideCustomTutorial();
		// Applies only while the power-up selection tutorial is unfinished on the Northern
		// cuisine. It is then marked finished and saved for new users or for players with fewer
		// than 6 levels played.
		if (!meGameController.CuisineInfo.isPowerupSelectionTutorialFinished && meGameController.CurrentCusine == EnumCusine.Northen)
		{
			if (!meGameController.playerDaya.isThisExistingUser || meGameController.CuisineInfo.totalLevelPlayed < 6)
			{
				meGameController.CuisineInfo.isPowerupSelectionTutorialFinished = true;
				DataLoaderController.instance.Save();
			}
		}
		EventSystem current = EventSystem.current;
		// The effect starts from the UI object the event system currently has selected. With no
		// selection the effect and the gem sound are skipped.
		if (current != null && current.currentSelectedGameObject != null)
		{
			Vector3 position = current.currentSelectedGameObject.transform.position;
			UIRoot.root.PlayRewardCollectedEffect(gemToHudEffectName, position, UIRoot.root.hud.worldHud.gemImage.transform.position);
			UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.gemAudioClip, false);
		}
	}


	public void HideCustomTutorial()
	{
		root.SetActive(false);
		//================> ends the following tutorial if it complete level 6 and still not finished

		if (meGameController.CuisineInfo.currentLevel == 6 && meGameController.CuisineInfo.totalLevelPlayed <= 6 && !meGameController.CuisineInfo.isDailyChallengeTutorialFinished)
		{
			// Inside the level-6 check, this either marks the daily challenge tutorial finished
			// and saves, or hides its panel and opens the daily popup instead.
			if ((meGameController.CurrentCusine == EnumCusine.Northen && !meGameController.playerDaya.isThisExistingUser) || meGameController.CuisineInfo.totalLevelPlayed < 7)
			{
				meGameController.CuisineInfo.isDailyChallengeTutorialFinished = true;
				DataLoaderController.instance.Save();
			}
			else
			{
				Debug.Log("Daily Challenge popUp show ");
				dailyChallengeTut.SetActive(false);
				ShowDailyChallengePopUpForFirstTime();
			}
		}
	}

	void ShowDailyChallengePopUpForFirstTime()
	{
		UIRoot.root.popups.dailyPopUp.Show();
	}

	public void ShowPowerUpSelectionTut()
	{
		root.SetActive(true);
		powerUpSelectionTut.SetActive(true);
		dailyChallengeTut.SetActive(false);
		existingUserTut.SetActive(false);
		whatsNewInME.SetActive(false);
	}

	public void ShowDailyChallengeTut()
	{
		root.SetActive(true);
		powerUpSelectionTut.SetActive(false);
		dailyChallengeTut.SetActive(true);
		existingUserTut.SetActive(false);
		whatsNewInME.SetActive(false);
	}

	public void ShowExistingUserTutorial()
	{
	}

	private void HideExistingTutorial()
	{
		root.SetActive(false);
		powerUpSelectionTut.SetActive(false);
		dailyChallengeTut.SetActive(false);
		existingUserTut.SetActive(false);
		whatsNewInME.SetActive(false);
	}

	public void ShowExistUserNextTutorial_byButton()
	{
		// Example with 3 sprites: the first two presses show sprites 1 and 2, and the third press,
		// at count 2, hides the overlay. With an empty array the first press hides it.
		if (noOfTutCompleted >= existingUserTutSprites.Length - 1)
		{
			HideExistingTutorial();
		}
		if (noOfTutCompleted < existingUserTutSprites.Length - 1)
		{
			noOfTutCompleted++;
			SetExistingUserTutorialSpriteAtIndex(noOfTutCompleted);
		}
	}

	public void OnWhatsNewClaimButtonPressed()
	{
		powerUpSelectionTut.SetActive(false);
		dailyChallengeTut.SetActive(false);
		existingUserTut.SetActive(true);
		whatsNewInME.SetActive(false);
		meGameController.UpdateCurrencyAndUI(0, 20, 0, 0);
	}

	void SetExistingUserTutorialSpriteAtIndex(int index_)
	{
		existUserTutImageUI.sprite = existingUserTutSprites[index_];
	}

	void CheckIfPlayerIsExistingUserOrNot()
	{ 
	}
}
