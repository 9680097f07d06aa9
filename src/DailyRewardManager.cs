using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily reward. A new reward is ready every day from dailyHourTime o'clock until it is
/// claimed: the player picks one of the gift boxes (rewards, by index) and gets its currency. Until
/// the next one is ready the waiting panel shows the time left, kept in hourCount, minuteCount and
/// secondCount (the notifications read them too). The time of the last claim is kept in
/// PlayerPrefs "DailyRewardClaimTime".
/// </summary>
public class DailyRewardManager : MonoBehaviour
{
    public enum RewardState
    {
        DefaultState,
        Showing,
        Claimed
    }

    public static DailyRewardManager instance;

    public GameObject root;
    public GameObject rewardPanel;
    public GameObject waitingPanel;
    public Text txWaitingTime;
    public UIPopupInfo.DailyBonusCount[] rewards;
    public int dailyHourTime = 10;
    public bool isPickOneMore;
    public RewardState rewardState;

    public int hourCount;
    public int minuteCount;
    public int secondCount;

    private const string claimTimeKey = "DailyRewardClaimTime";

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        CheckDailyRewardStatus();
    }

    private void Update()
    {
        if (!waitingPanel.activeInHierarchy)
        {
            return;
        }
        GetRemaingTime(dailyHourTime, DateTime.Now);
        txWaitingTime.text = hourCount.ToString("00") + ":" + minuteCount.ToString("00") + ":" + secondCount.ToString("00");
    }

    /// <summary>
    /// Marks the reward ready once a new reward day has begun since the last claim, and returns
    /// whether it is ready.
    /// </summary>
    public bool CheckDailyRewardStatus()
    {
        if (CheckIfTodayIsGreaterThanLaunchDate())
        {
            meGameController.playerDaya.isDailyRewardReady = true;
            if (rewardState == RewardState.Claimed)
            {
                rewardState = RewardState.DefaultState;
            }
        }
        return meGameController.playerDaya.isDailyRewardReady;
    }

    /// <summary>
    /// True when no reward was claimed yet or the reward day of now (days begin at dailyHourTime)
    /// is later than the reward day of the last claim.
    /// </summary>
    public bool CheckIfTodayIsGreaterThanLaunchDate()
    {
        if (!PlayerPrefs.HasKey(claimTimeKey))
        {
            return true;
        }
        DateTime claimTime = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(claimTimeKey)));
        return RewardDay(DateTime.Now) > RewardDay(claimTime);
    }

    private DateTime RewardDay(DateTime time)
    {
        return time.AddHours(-dailyHourTime).Date;
    }

    /// <summary>
    /// Time from now to the next hour:00, into hourCount, minuteCount and secondCount.
    /// </summary>
    public void GetRemaingTime(int hour, DateTime now)
    {
        DateTime next = now.Date.AddHours(hour);
        if (next <= now)
        {
            next = next.AddDays(1);
        }
        TimeSpan left = next - now;
        hourCount = (int)left.TotalHours;
        minuteCount = left.Minutes;
        secondCount = left.Seconds;
    }

    public void Show()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.dailyRewardButtonAudio, false);
        rewardState = RewardState.Showing;
        root.SetActive(true);
        rewardPanel.SetActive(true);
        waitingPanel.SetActive(false);
        HUDButtonInteractable(false);
    }

    public void ShowDailyRewadWatingPanel()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
        root.SetActive(true);
        rewardPanel.SetActive(false);
        waitingPanel.SetActive(true);
        HUDButtonInteractable(false);
    }

    /// <summary>
    /// A gift box: claims rewards[index], records the claim and shows what was won.
    /// </summary>
    public void OnPickReward(int index)
    {
        if (rewardState != RewardState.Showing)
        {
            return;
        }
        UIPopupInfo.DailyBonusCount reward = rewards[index];
        meGameController.controller.UpdateCurrencyasPerType(reward.type, reward.count);
        PlayerPrefs.SetString(claimTimeKey, DateTime.Now.ToBinary().ToString());
        meGameController.playerDaya.isDailyRewardReady = false;
        meGameController.playerDaya.isDailyRewardCollected = true;
        // The push for the next reward may go out again.
        PlayerPrefs.SetInt("DailyRewardOnesignalNoti", 0);
        rewardState = RewardState.Claimed;
        isPickOneMore = false;
        Debug.Log("Daily reward claimed : " + reward.type + " x " + reward.count);
        OnCloseButtonPress();
        UIRoot.root.popups.infopopup.ShowDailyRewardPopUp(reward.type, reward.count).Show();
    }

    /// <summary>
    /// Closes the panel and brings the home screen back. A reward shown and not claimed stays
    /// ready.
    /// </summary>
    public void OnCloseButtonPress()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
        if (rewardState == RewardState.Showing)
        {
            rewardState = RewardState.DefaultState;
        }
        root.SetActive(false);
        HUDButtonInteractable(true);
        UIRoot.root.homeScreen.Show();
    }

    public void HUDButtonInteractable(bool isInteractable)
    {
        UIRoot.root.hud.worldHud.enableHudButns(isInteractable);
    }
}
