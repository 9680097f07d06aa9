/*
 * Controls the daily-challenge button and its notification icon. ShowDailyButton runs at Start and
 * shows the panel only once cuisine1MaxCompletedLevel reaches 6. It then lights the icon if any
 * entry in meDailyChallengeController.dailyData.currentList is completed but not yet claimed.
 * ShowDailyButton can only turn the icon on, while RefreshNotificationIcon clears it first and so
 * can also turn it off. ShowDailyChallengePanel opens the challenges screen only when none of five
 * other popups is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDailyChallange : MonoBehaviour
{

    public GameObject dailyChallangePanel;
    public GameObject DCNotification;
    public Button DailyChallangebutton;

    // Use this for initialization
    void Start()
    {
        ShowDailyButton(); 
       
    }
	
	// Update is called once per frame
	void Update ()
    {
      
    }

    public void Hide()
    {
        dailyChallangePanel.SetActive(false);
    }

    public void ShowDailyButton()
    {
        // Threshold example: a value of 5 hides the panel and returns before the icon check, while
        // 6 or more shows it and goes on to the scan.
        if(meGameController.playerDaya.cuisine1MaxCompletedLevel >= 6)
        {
            dailyChallangePanel.SetActive(true);
        }
        else
        {
            dailyChallangePanel.SetActive(false);
            return;
        }

        // The scan is skipped when the icon is already on, so this path never hides it.
        if( DCNotification.activeSelf == false)
        {
            for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
            {
                if (meDailyChallengeController.dailyData.currentList[i].isTaskCompleted && meDailyChallengeController.dailyData.currentList[i].isTaskClaimed == false)
                {
                    DCNotification.SetActive(true);
                    break;
                }

            }
        }

        
        
    }

    public void RefreshNotificationIcon()
    {
        // Clearing first means the icon ends up on only if at least one task is completed and
        // still unclaimed.
        DCNotification.SetActive(false);
        for (int i = 0; i < meDailyChallengeController.dailyData.currentList.Count; i++)
        {
            if (meDailyChallengeController.dailyData.currentList[i].isTaskCompleted && meDailyChallengeController.dailyData.currentList[i].isTaskClaimed == false)
            {
                DCNotification.SetActive(true);
                break;
            }

        }
    }


    public void EnablenotificationIcon() // This function enable notification Icon on Daily Challange Button
    {
        DCNotification.SetActive(true);
    }

    public void ShowDailyChallengePanel()
    {
        // Each guard leaves the challenges screen closed while that other popup's root is active.
        if (UIRoot.root.comboShop.root.activeSelf)
            return;

        if (UIRoot.root.coinOffer.root.activeSelf)
            return;

        if (UIRoot.root.popups.infopopup.root.activeSelf)
            return;

        if (UIRoot.root.tutorial.root.activeSelf)
            return;

        if (UIRoot.root.gameQuitPanel.root.activeSelf)
            return;

        UIRoot.root.dailyChallenges.Show();
    }
}
