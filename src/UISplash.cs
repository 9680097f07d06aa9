/*
 * Keeps the splash screen up for disableTime seconds, then logs the progress-bar screen to
 * analytics, turns on the loading screen and deactivates the splash root. ShowLoading and
 * Hideloading toggle a separate loading indicator, and sendDayCountAnalytics updates and reports
 * the player's active-day and days-since-install counters.
 */
using System;
using UnityEngine;
public class UISplash : MonoBehaviour
{
    public GameObject root;
    public GameObject LoadiingScreen;
    [SerializeField]
    public GameObject loadingObject;
    public float disableTime;

    void Start()
    {
        // disableTime is read only once at Start, so changing it later does not affect this
        // splash.
        Invoke(nameof(HideThis), disableTime);
    }

    void HideThis()
    {
        meAnalyticsManager.Instance.setScreenEvent(Screens.ProgressBar_Screen);
        LoadiingScreen.SetActive(true);
        root.SetActive(false);
    }

    public void ShowLoading()
    {
        loadingObject.SetActive(true);
    }

    public void Hideloading()
    {
        loadingObject.SetActive(false);
    }

    private void sendDayCountAnalytics()
    {
        // DaysFromInstall counts whole UTC days since install only, so 47 hours after install it
        // is 1.
        TimeSpan timeSpan = System.DateTime.UtcNow - meGameController.playerDaya.gameInstalledAtTime;
        meGameController.playerDaya.DaysFromInstall = timeSpan.Days;
        // An ActiveDay of 0 marks the first recorded launch. Both counters start at 1 and are
        // reported at once.
        if (meGameController.playerDaya.ActiveDay == 0)
        {
            meGameController.playerDaya.lastLaunchTime = DateTime.UtcNow;
            meGameController.playerDaya.ActiveDay = 1;
            meGameController.playerDaya.DaysFromInstall = 1;
            meAnalyticsManager.Instance.SendDataForPlayerLifeTime(meGameController.playerDaya.ActiveDay.ToString(), meGameController.playerDaya.DaysFromInstall.ToString());
        }
        else if (meGameController.playerDaya.lastLaunchTime.Date != DateTime.UtcNow.Date || meGameController.playerDaya.lastLaunchTime.Month != DateTime.UtcNow.Month || meGameController.playerDaya.lastLaunchTime.Year != DateTime.UtcNow.Year)
        {
            // A launch on a different UTC calendar date from the last one counts as a new active
            // day. For example, a last launch at 23:00 and a new one at 01:00 the next day moves
            // ActiveDay from 3 to 4, while later launches on the same day send nothing.
            meGameController.playerDaya.ActiveDay++;
            meGameController.playerDaya.lastLaunchTime = DateTime.UtcNow;
            meAnalyticsManager.Instance.SendDataForPlayerLifeTime(meGameController.playerDaya.ActiveDay.ToString(), meGameController.playerDaya.DaysFromInstall.ToString());
        }
    }
}
