/*
 * Drives a rewarded video ad through the Google Mobile Ads RewardBasedVideoAd singleton and shows
 * its state on a debug overlay. Awake publishes the component as the static Instance. Start takes
 * the ad singleton, subscribes four handlers and requests the first ad. Each handler logs and
 * writes a short text into statusString1. OnGUI draws that text under three buttons that reload,
 * show or check the ad, and the remaining public methods only log the event they are named for.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public enum RewardType
    {
        none,
        pumpit,
        raninbow,
        chest,
        sell,
        dailydouble
    }
    public RewardType rewardType = RewardType.none;
    #region AdsManager variables

    /// <summary>
    /// Set in Awake, so with more than one AdsManager in a scene the last to wake wins.
    /// </summary>
    public static AdsManager Instance;
    /// <summary>
    /// Assigned in Start; showRewardedVideoAds and the OnGUI buttons dereference it, so they rely
    /// on Start having run.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideoAd;

	#region AdMob Settings

	[Header("AdMob Settings")]
	[SerializeField] private string _RewardedAdUnitId = string.Empty;
	[SerializeField] private string _IntertitialAdUnitId = string.Empty;
    [SerializeField] private string _testDeviceID = string.Empty;

	#endregion

    #endregion

    #region UnityMonoBehaviour Functions
    void Awake()
    {
        Instance = this;
    }

	/// <summary>
	/// Text drawn by OnGUI, overwritten by each ad handler and by the CHECK button, so it holds
	/// only the latest status.
	/// </summary>
	string statusString1 = string.Empty;
    // Use this for initialization
    void Start()
    {
		rewardBasedVideoAd = RewardBasedVideoAd.Instance;

		// Handlers are attached before the load request so that the loaded or failed event of this
		// first request reaches them.
		setRewardedListeners ();
		fetchRewardedVideoAds ();
    }

	void setRewardedListeners()
	{
		rewardBasedVideoAd.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideoAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded; 
		rewardBasedVideoAd.OnAdClosed += HandleRewardBasedVideoClosed;
	}

	public void HandleRewardBasedVideoLoaded(object sender, EventArgs e)
	{
		MonoBehaviour.print("AdMob :: Ad Faild");
		statusString1 = " Ad loaded";
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		MonoBehaviour.print("AdMob :: Ad Faild");
		statusString1 = " Ad faild to load";
	}
     
	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs e)
	{
		MonoBehaviour.print("AdMob :: HandleRewardBasedVideoRewarded");
		statusString1 = "Ad closed";
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		MonoBehaviour.print("AdMob :: HandleRewardBasedVideoRewarded");
		statusString1 = "got reward";
	}

    #endregion
	public void showRewardedVideoAds()
	{
            rewardBasedVideoAd.Show();
	}

	private void fetchRewardedVideoAds()
	{
		this.rewardBasedVideoAd.LoadAd (new AdRequest.Builder ().AddTestDevice (_testDeviceID).Build (), _RewardedAdUnitId);
	}

	void OnGUI(){
		// Buttons form a top row, each a quarter of the screen wide and a seventh of its height:
		// CHECK at x 0, Load at one quarter, Show at half, so on a 1200-wide screen they start at
		// 0, 300 and 600.
		if (GUI.Button (new Rect (Screen.width/4, 0, Screen.width/4, Screen.height/7), "Load")) {
			this.fetchRewardedVideoAds ();
		}
		if (GUI.Button (new Rect (2*Screen.width/4, 0, Screen.width/4, Screen.height/7), "Show")) {
			this.showRewardedVideoAds ();
		}
		if (GUI.Button (new Rect (0, 0, Screen.width/4, Screen.height/7), "CHECK")) {
			// Shows True or False from IsLoaded, telling whether Show has an ad ready to play.
			this.statusString1 = this.rewardBasedVideoAd.IsLoaded ().ToString ();
		}
		GUI.contentColor = Color.blue;
		GUI.Label (new Rect (0, 200, Screen.width - 20, Screen.height / 2), statusString1);
	}

    #region unity events
    // Video Ad
    public void onResponseReceived(string vastXML)
    {
        Debug.Log("onResponseReceived");
    }

    public void onVideoAdReady(string vastXML)
    {
        Debug.Log("onVideoAdReady");
    }

    public void onVideoAdStarted()
    {
        Debug.Log("onVideoAdStarted");
    }

    public void onVideoAdClicked()
    {
        Debug.Log("onVideoAdClicked");
    }

    public void onVideoAdFinished()
    {
        Debug.Log("onVideoAdFinished");
    }

    public void onVideoPlayerClosed()
    {
        Debug.Log("onVideoPlayerClosed");
    }

    public void onVideoAdError(string error)
    {
        Debug.Log("onVideoAdError Error: " + error);
    }

    public void onAdAlreadyLoaded(string adUnitId)
    {
        Debug.Log("onAdAlreadyLoaded " + adUnitId);
    }

    public void onAdRequestBlocked(int seconds, string adUnitId)
    {
        Debug.Log("onAdRequestBlocked for " + seconds + " seconds, adunitid:" + adUnitId);
    }
    #endregion
}
