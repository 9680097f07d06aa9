// Stands in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api), its legacy rewarded-video API.
// No network: a load succeeds at once (OnAdLoaded) unless a test has set RewardBasedVideoAd.FailNextLoad;
// Show plays the loaded video to its end at once: OnAdOpening, OnAdStarted, OnAdRewarded, OnAdClosed.
// On Android the video plays in an activity of its own, so the player is paused while it is up
// (OnApplicationPause true after OnAdOpening, false after OnAdClosed).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public List<string> TestDevices { get; private set; }

		AdRequest(List<string> testDevices)
		{
			TestDevices = testDevices;
		}

		public class Builder
		{
			readonly List<string> testDevices = new List<string>();

			public Builder AddTestDevice(string deviceId)
			{
				testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest(new List<string>(testDevices));
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class RewardBasedVideoAd
	{
		static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();

		/// Set by a test: the next LoadAd fails (OnAdFailedToLoad) instead of loading. Cleared by that load.
		public static bool FailNextLoad;

		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		RewardBasedVideoAd() { }

		public static RewardBasedVideoAd Instance { get { return instance; } }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Debug.Log("GoogleMobileAds: LoadAd " + adUnitId);
			if (FailNextLoad)
			{
				FailNextLoad = false;
				loaded = false;
				if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
				return;
			}
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// Plays the loaded video through; without a loaded video nothing happens.
		public void Show()
		{
			if (!loaded)
			{
				Debug.Log("GoogleMobileAds: Show called with no ad loaded");
				return;
			}
			loaded = false;
			bool ownActivity = Application.platform == RuntimePlatform.Android;
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (ownActivity) Engine.Pause(true);
			if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "Reward", Amount = 1 });
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
			if (ownActivity) Engine.Pause(false);
		}
	}
}
