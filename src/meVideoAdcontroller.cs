using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// What a rewarded video is asked for; each kind loads with its own ad unit.
/// </summary>
public enum WatchAdsType
{
	Gems,
	Upgrades,
	Supply,
	TwoX
}

/// <summary>
/// The reward a video is shown for, passed along with the request.
/// </summary>
public enum UIVideoRewardType
{
	GEMS,
	UPGRADE,
	SUPPLIES,
	DOUBLE_REWARD
}

/// <summary>
/// Rewarded and forced videos through the AdMob rewarded video. ShowRewardedAd answers the caller by
/// SendMessage(callback, videoAdStatus) on its target: ADD_FINISHED when the video was watched to the
/// reward, ADD_SKIPED when it was closed before, CANCLED when no video could be shown.
/// </summary>
public class meVideoAdcontroller : MonoBehaviour
{
	public enum videoAdStatus
	{
		ADD_FINISHED,
		ADD_SKIPED,
		CANCLED
	}

	[Header("AdMob Settings")]
	public string _RewardedAdUnitId_GEMS = string.Empty;
	public string _RewardedAdUnitId_UPGRADE = string.Empty;
	public string _RewardedAdUnitId_SUPPLIES = string.Empty;
	public string _RewardedAdUnitId_2X = string.Empty;

	/// <summary>
	/// True while a video is on screen.
	/// </summary>
	public bool isAdsShow = false;

	/// <summary>
	/// Set when a rewarded video is watched to the end; the result screen skips the forced ad for that
	/// level and clears it.
	/// </summary>
	public bool isVideoAdWatched = false;

	GameObject callbackTarget;
	string callbackMethod;
	bool isRewarded;
	string lastAdUnitId = string.Empty;

	/// <summary>
	/// Online and a video loaded.
	/// </summary>
	public bool CheckAdsAvailable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable && RewardBasedVideoAd.Instance.IsLoaded();
	}

	/// <summary>
	/// Requests a video for this kind when none is loaded, then tells whether one can be shown.
	/// </summary>
	public bool IsAdAvailable(WatchAdsType type)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		if (!RewardBasedVideoAd.Instance.IsLoaded())
		{
			LoadRewardedAd(AdUnitIdFor(type));
		}
		return RewardBasedVideoAd.Instance.IsLoaded();
	}

	public void ShowRewardedAd(GameObject target, string callback, UIVideoRewardType rewardType, string level, string screen, string adUnitId)
	{
		Debug.Log("Ads :: ShowRewardedAd " + rewardType + " level " + level + " screen " + screen);
		callbackTarget = target;
		callbackMethod = callback;
		isRewarded = false;
		lastAdUnitId = adUnitId;
		if (CheckAdsAvailable())
		{
			isAdsShow = true;
			RewardBasedVideoAd.Instance.OnAdRewarded += HandleRewardBasedVideoRewarded;
			RewardBasedVideoAd.Instance.OnAdClosed += HandleRewardBasedVideoClosed;
			RewardBasedVideoAd.Instance.Show();
		}
		else
		{
			Debug.Log("Ads :: no video to show");
			SendStatus(videoAdStatus.CANCLED);
			LoadRewardedAd(adUnitId);
		}
	}

	/// <summary>
	/// The forced ad between levels: shown when a video is loaded, with no reward and no answer.
	/// </summary>
	public void showForceAds()
	{
		if (CheckAdsAvailable())
		{
			Debug.Log("Ads :: forced ad shown");
			callbackTarget = null;
			isRewarded = false;
			isAdsShow = true;
			RewardBasedVideoAd.Instance.OnAdClosed += HandleRewardBasedVideoClosed;
			RewardBasedVideoAd.Instance.Show();
		}
		else
		{
			Debug.Log("Ads :: forced ad not available");
		}
	}

	void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		isRewarded = true;
	}

	void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		RewardBasedVideoAd.Instance.OnAdClosed -= HandleRewardBasedVideoClosed;
		isAdsShow = false;
		if (isRewarded)
		{
			isVideoAdWatched = true;
			meGameController.playerDaya.Total_Success_Ads++;
			SendStatus(videoAdStatus.ADD_FINISHED);
		}
		else
		{
			SendStatus(videoAdStatus.ADD_SKIPED);
		}
		// The next video is requested at once, so it is ready for the next offer.
		LoadRewardedAd(lastAdUnitId);
		if (Events.onAdsCompleted != null)
		{
			Events.onAdsCompleted();
		}
	}

	void SendStatus(videoAdStatus status)
	{
		GameObject target = callbackTarget;
		callbackTarget = null;
		if (target != null)
		{
			Debug.Log("Ads :: " + callbackMethod + " " + status);
			target.SendMessage(callbackMethod, status);
		}
	}

	void LoadRewardedAd(string adUnitId)
	{
		RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), adUnitId);
	}

	string AdUnitIdFor(WatchAdsType type)
	{
		switch (type)
		{
		case WatchAdsType.Gems:
			return _RewardedAdUnitId_GEMS;
		case WatchAdsType.Upgrades:
			return _RewardedAdUnitId_UPGRADE;
		case WatchAdsType.Supply:
			return _RewardedAdUnitId_SUPPLIES;
		default:
			return _RewardedAdUnitId_2X;
		}
	}
}
