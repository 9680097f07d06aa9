/*
 * Drives a daily challenge popup with three task slots, filling each slot from
 * meDailyChallengeController.dailyData.currentList and sending reward claims to
 * dcOperationManager. Several entry points decide whether to open it: CheckForDailyChallange
 * applies a level gate, checkforDCForcePopup opens once a challenge has started, and
 * OnDailyChallengeClick opens it from the world map or level selection. Show closes competing
 * popups, clears the manager's isDcPopUp flag and asks the manager to refresh the UI before
 * playing the "In" animation. Hide restores the HUD gem button, fires Events.onUpgradeDone and
 * turns off coin particles. A static instance is set in Awake so other code can reach the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using meUI;
public class UIDailyChallengePopUp: UIMonoProperty
{
	/// <summary>
	/// Assigned in Awake. Hide reads coinParticle through this reference rather than through this,
	/// so if more than one popup exists, the particles of the last one to wake are the ones turned
	/// off.
	/// </summary>
	public static UIDailyChallengePopUp instance ;

    public Text chestTimmer;
    /// <summary>
    /// Every per-slot array below is indexed by slot number 0 to 2. A slotNum or buttonID outside
    /// that range throws IndexOutOfRangeException.
    /// </summary>
    public Image[] chestSlot = new Image[3];
    public Text[] chestText = new Text[3];
    public GameObject[] claimPress = new GameObject[3];
    public Text[] taskCompleteStatus = new Text[3];
    public Image[] taskFillImage = new Image[3];
    public Image[] cardImage = new Image[3];
    public GameObject[] taskBar = new GameObject[3];

    public Text[] coinCount = new Text[3];
    public GameObject[] slot = new GameObject[3];
    public GameObject[] slotRoot = new GameObject[3];
    public GameObject[] coinParticle = new GameObject[3];
    public GameObject[] completedText = new GameObject[3];
    /// <summary>
    /// Chosen in showQuest by the task's rarity: Common, Rare or Epic.
    /// </summary>
    public Sprite normalKnife;
    public Sprite rareKnife;
    public Sprite epicKnife;
    public Image[] knifes = new Image[3];
	void Awake()
    {

		instance = this;

	}
    public void Start()
    {
        showBar();
    }
    /// <summary>
    /// Show sets this flag to false, so it stays true only until the popup next opens, unless the
    /// manager sets it again.
    /// </summary>
    public bool CanShowDailyChallangePopup() {
		return dcOperationManager.instance.isDcPopUp;
	}
    /// <summary>
    /// IsValidLevelForDC may write the firstTime pref as a side effect. Calling this method can
    /// therefore use up the first-time path even when nothing else happens.
    /// </summary>
    public void CheckForDailyChallange()
    {
        if (!IsValidLevelForDC())
            return;

        Show();
    }
    /// <summary>
    /// Skips the level gate and the isDcPopUp flag, and opens whenever the manager reports that a
    /// challenge has started.
    /// </summary>
    public void checkforDCForcePopup()
    {
        if (dcOperationManager.instance.isDailyChallengeStart())
        {
            Show();
        }
    }
    public override void Show()
    {

        // Turned off while the popup is up; Hide restores it through SetHUDGemAdsButton.
        UIRoot.root.hud.worldHud.gemVideoRoot.SetActive(false);
        // GetInt returns 0 for a missing key, so this test passes exactly when the key is absent.
        // Storing 1 makes the tutorial analytics event fire only once per saved prefs.
        if (!PlayerPrefs.HasKey("isDailyChallengeTutorail") && PlayerPrefs.GetInt("isDailyChallengeTutorail") == 0)
        {
      
            PlayerPrefs.SetInt("isDailyChallengeTutorail", 1);
            meAnalyticsManager.Instance.setScreenEvent(Screens.Daily_Challenges_Unlocked_Tutorial);
        }
        if (UIRoot.root.iapData.root.activeSelf)
        {
            UIRoot.root.iapData.Hide();
        }
        if (UIRoot.root.popups.uiinsufficienGems.root.activeSelf)
        {
            UIRoot.root.popups.uiinsufficienGems.Hide();
        }
        // Clearing the flag here makes both CanShowDailyChallangePopup and the isDcPopUp check in
        // IsValidLevelForDC return false until the manager sets the flag again.
        dcOperationManager.instance.isDcPopUp = false;
        dcOperationManager.instance.updateDailyChallaneUI();
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
       
        base.Show();
        // The root object must carry an Animator; otherwise GetComponent returns null and
        // SetTrigger throws.
        root.GetComponent<Animator> ().SetTrigger("In");
    }
    /// <summary>
    /// OnClose calls this method through Invoke by its string name, so renaming it breaks the
    /// delayed close.
    /// </summary>
    public void Hide()
    {
       
        base.Hide();
        UIRoot.root.hud.SetHUDGemAdsButton();
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);

        // A delegate with no subscribers is null, so the check avoids a NullReferenceException.
        if (Events.onUpgradeDone != null)
        {
            Events.onUpgradeDone();
        }
        for (int i = 0; i < 3; i++)
        {
            instance.coinParticle[i].SetActive(false);
        }
        UIRoot.root.dailyChallange.RefreshNotificationIcon();
    }
    public void OnClose() {
        Debug.Log("OnClose------------------->");
        // The popup closes 0.01 seconds later, but the dailyChallange object is activated at once.
        Invoke("Hide", 0.01f);
        UIRoot.root.dailyChallange.gameObject.SetActive(true);
    }
    /// <summary>
    /// The first-time check comes first, so it can return true even when isDcPopUp is false. In the
    /// Northen cuisine, a max level of 10 or of 5 and below returns false, while 6 to 9 or 11 and
    /// above returns true.
    /// </summary>
    bool IsValidLevelForDC()
    {
        if (isFirstTimeUser())
        {
            Debug.Log("---------------------- Show first time DCPopUp");
			return true;
		}

		if (!dcOperationManager.instance.isDcPopUp)
		{
			return false;
		}
	
		if (meGameController.CurrentCusine == EnumCusine.Northen)
		{
			Debug.Log("max played by player :" + meGameController.controller.iMaxLevelSuccessPlayed());
			if (meGameController.controller.iMaxLevelSuccessPlayed() == 10 || meGameController.controller.iMaxLevelSuccessPlayed() < 6)
			{
				return false;
			}
		}
		return true;
	}

	IEnumerator checkDailyChallengeTimmer(int slotNum)
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Returns true only once: when the firstTime pref is 0 and the player's max passed level is at
	/// least 6, it stores 1 so later calls return false.
	/// </summary>
	bool isFirstTimeUser()
	{

		if (PlayerPrefs.GetInt("firstTime") == 0 && meGameController.controller.iMaxLevelSuccessPlayed() >= 6)
		{
			Debug.Log("isFirst time user");
			PlayerPrefs.SetInt("firstTime", 1);
			return true;
		}
		return false;
	}
	public UIDailyChallengePopUp dailyPopUp ()
    {
        return this;
    }
    /// <summary>
    /// Also clears the manager's canShowPop flag after opening.
    /// </summary>
    public void ShowDailyChallengePopUp()
    {
        Show();
        dcOperationManager.instance.canShowPop = false;
    }
    public void ShowDailyChallegeTimeBased()
    {
        Show();
    }

    /// <summary>
    /// Fills one slot from currentList[slotNum]. The sprites load from Resources paths "Task/" plus
    /// the task name and "Task/" plus the taskType enum name; a missing resource loads null. After
    /// that, the completed and claimed flags choose one of three layouts.
    /// </summary>
    public void showQuest(int slotNum)
    {
        chestText[slotNum].text = meDailyChallengeController.dailyData.currentList[slotNum].description.ToString();

        slot[slotNum].SetActive(true);
        slotRoot[slotNum].GetComponent<Animator>().SetTrigger("In");
       
        chestSlot[slotNum].GetComponent<Image>().sprite =  Resources.Load<Sprite>("Task/" + meDailyChallengeController.dailyData.currentList[slotNum].name);
        cardImage[slotNum].GetComponent<Image>().sprite = Resources.Load<Sprite>("Task/" + meDailyChallengeController.dailyData.currentList[slotNum].taskType);

        coinCount[slotNum].text = meDailyChallengeController.dailyData.currentList[slotNum].rewardCoinCount.ToString();

        // A taskType other than these three leaves the knife sprite as it was.
        if (meDailyChallengeController.dailyData.currentList[slotNum].taskType == TaskType.Common)
        {
            knifes[slotNum].sprite = normalKnife;
         }
        else if (meDailyChallengeController.dailyData.currentList[slotNum].taskType == TaskType.Rare)
        {
            knifes[slotNum].sprite = rareKnife;
        }
        else if (meDailyChallengeController.dailyData.currentList[slotNum].taskType == TaskType.Epic)
        {
            knifes[slotNum].sprite = epicKnife;
        }

        // Completed and claimed: the slot content is hidden and its texts are cleared, leaving
        // only the completed label.
        if (meDailyChallengeController.dailyData.currentList[slotNum].isTaskCompleted && meDailyChallengeController.dailyData.currentList[slotNum].isTaskClaimed)
        {
            chestText[slotNum].text = "WAIT FOR NEXT TASKS";

            slot[slotNum].SetActive(false);
            coinCount[slotNum].text = string.Empty;
            taskCompleteStatus[slotNum].text = string.Empty;
            claimPress[slotNum].SetActive(false);
            completedText[slotNum].SetActive(true);
            StartCoroutine(checkDailyChallengeTimmer(slotNum));
            taskBar[slotNum].SetActive(false);
        }

        else if (!meDailyChallengeController.dailyData.currentList[slotNum].isTaskCompleted && !meDailyChallengeController.dailyData.currentList[slotNum].isTaskClaimed)
        {
            // The progress count is stored in PlayerPrefs under taskName + "_" + id and divided by
            // taskQuantity; 3 of 5 gives 0.6. Image clamps fillAmount to the range 0 to 1, so 7 of
            // 5 shows a full bar.
            taskFillImage[slotNum].fillAmount = (float)PlayerPrefs.GetInt(meDailyChallengeController.dailyData.currentList[slotNum].taskName + "_" + meDailyChallengeController.dailyData.currentList[slotNum].id) / (float)meDailyChallengeController.dailyData.currentList[slotNum].taskQuantity;
            claimPress[slotNum].SetActive(false);
            taskBar[slotNum].SetActive(true);
            completedText[slotNum].SetActive(false);
        }

        else if (meDailyChallengeController.dailyData.currentList[slotNum].isTaskCompleted && !meDailyChallengeController.dailyData.currentList[slotNum].isTaskClaimed)
        {
            claimPress[slotNum].SetActive(true);
            taskBar[slotNum].SetActive(false);
            completedText[slotNum].SetActive(false);
        }
    }

    public void OnDailyChallengeClick(string uiName)
    {
        // In the special event cuisine, clicks are ignored unless the holiday level select is
        // showing its world map.
        if (meGameController.CurrentCusine == EnumCusine.SpecialEventCuisine && !UIRoot.root.holiLevelSelect.isWorldMap)
        {
            Debug.Log("ui name : " + UIRoot.root.holiLevelSelect.isWorldMap);
            return;
        }
        // Both known names open the same shared popup; any other name does nothing.
        if (uiName == "worldMap")
        {
            UIRoot.root.popups.dailyPopUp.Show();
        }
        else if (uiName == "levelSelection")
        {
            UIRoot.root.popups.dailyPopUp.Show();
        }
    }
    public void showBar()
    {
       
    }

    public void ClaimTaskButton(int buttonID)
    {
        // buttonID is the slot index 0 to 2. The button is hidden before the manager processes the
        // claim.
        claimPress[buttonID].SetActive(false);
        dcOperationManager.instance.ClaimTask(buttonID);
    }
}
