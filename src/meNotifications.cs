/*
 * Schedules delayed push messages through the OneSignal SDK for a daily reward, a daily challenge
 * and full supplies, and logs the data of notifications the player opens. One instance registers
 * itself as the static _ref in Awake and survives scene loads. In Start it initializes OneSignal
 * and caches the device's user ID, which every later message targets. Fifteen seconds later a
 * coroutine reads meGameController.playerDaya, counts the seconds until the next 10:00 or 18:00
 * local time and hands them to ScheduleNotification. That method moves deliveries that fall in the
 * quiet hours by eight hours and records posted reward and challenge messages in PlayerPrefs so
 * later calls skip them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class meNotifications : MonoBehaviour
{
	/// <summary>
	/// Holds the first instance to wake; later instances leave it unchanged, and
	/// HandleNotificationOpened forwards data through it.
	/// </summary>
	public static meNotifications _ref;
	int TotalRunningNotifications = 0;
	public int MaxParallelNotifications;
	public int TimeBetweenNotifications;
	/// <summary>
	/// Quiet-hour bounds as hours of the day, both exclusive: a delivery whose hour is strictly
	/// above the start and strictly below the end is postponed by eight hours. With start 1 and end
	/// 7, hours 2 through 6 are shifted.
	/// </summary>
	public int NoNotifiationTimeStart;
	public int NoNotifiationTimeEnd;

	public bool IsActive_DailyReward = false,
		IsActive_BoosterAd = false,
		IsActive_DecoreItem = false,
		IsActive_AutoMachineOffer = false,
		IsActive_FreeGems = false;

	private void Awake()
	{
		if (_ref == null)
		{
			_ref = this;
		}
	}

	/// <summary>
	/// Describes the last opened notification; an action button ID, when present, replaces the body
	/// text.
	/// </summary>
	static string extraMessage;
	/// <summary>
	/// Set by the IdsAvailable callback registered in OneSignalStartNotification;
	/// ScheduleNotification targets UserId, so messages carry null until that callback has run.
	/// </summary>
	string UserId;
	string PushToken;

	// Use this for initialization
	void Start()
	{
		Debug.Log("@@ Date Time Here >>  " + DateTime.Now.ToString());
		// Keeps the object and its OneSignal open handler alive across scene changes.
		DontDestroyOnLoad(this.gameObject);
		OneSignalStartNotification();
	}

	private void OneSignalStartNotification()
	{
		// Opened notifications are routed to HandleNotificationOpened; with display option None,
		// notifications arriving while the app is in focus are not shown.
		OneSignal.StartInit("ONESIGNAL_APP_ID")
		  .HandleNotificationOpened(HandleNotificationOpened)
		  .InFocusDisplaying(OneSignal.OSInFocusDisplayOption.None)
		  .EndInit();
		OneSignal.IdsAvailable((userId, pushToken) =>
		{
			UserId = userId;
			PushToken = pushToken;
		});
		// The coroutine runs its checks once and does not loop.
		StartCoroutine("TestNotifications");
	}

	void OnApplicationQuit()
	{
	}

	void OnApplicationPause()
	{
	}

	/// <summary>
	/// Forwards a supplies delay in seconds; ScheduleNotification posts it only while the
	/// SuppliesFullOnesignalNoti preference reads 0.
	/// </summary>
	public void setSupplyNotiOneSignal(int remSec)
	{
		ScheduleNotification("SuppliesFull", remSec);
	}

	IEnumerator TestNotifications()
	{
		Debug.Log("Local Noti :: start ");

		// The checks run once, 15 seconds after start; if playerDaya is still null then, both
		// blocks only log and nothing is scheduled.
		yield return new WaitForSeconds(15f);
		if (meGameController.playerDaya != null)
		{
			Debug.Log("Local Noti player data null not null..");
			// A reward reminder needs the player data to flag it ready and DailyRewardManager not
			// to mark it claimed; the delay is still counted to the next 10:00.
			if (meGameController.playerDaya.isDailyRewardReady && DailyRewardManager.instance.rewardState != DailyRewardManager.RewardState.Claimed)
			{
				Debug.Log("Local Noti player data Daily reward not claimed..");

				totalDailyRewardTime = GetRemainingTimeForDailyReward();
				Debug.Log("Local Noti 1 :: Total time " + totalDailyRewardTime.ToString());
				if (totalDailyRewardTime > 0)
				{
					ScheduleNotification("DailyReward", totalDailyRewardTime);
				}
			}
			else
			{
				Debug.Log("Local Noti player data Daily reward NOT ready.");
			}
		}
		else
		{
			Debug.Log("Local Noti player data is null.");
		}

		Debug.Log("Local Noti CheckDC from here >>..");
		if (meGameController.playerDaya != null)
		{
			Debug.Log("Local Noti player data is not null....!! ");
			// The challenge reminder requires level 6 or higher completed in the first cuisine.
			if (meGameController.playerDaya.cuisine1MaxCompletedLevel >= 6)
			{
				totalDailyChallengeTime = GetRemainingTimeForDailyChallenge();
				if (totalDailyChallengeTime > 0)
				{
					ScheduleNotification("DailyChallenge", totalDailyChallengeTime);
				}
				else
				{
					Debug.Log("Local Noti Dailydchallnge time is 0");
				}
			}
			else
			{
				Debug.Log("Local Noti Dailydata Daily challenge NOT ready.");
			}
		}
		else
		{
			Debug.Log("Local Noti player data is null.");
		}
	}

	/// <summary>
	/// Scratch fields shared by both time calculations; each call overwrites them, so a result must
	/// be read before the next call.
	/// </summary>
	int sec, min, hr, totalTime, totalDailyChallengeTime;
	int totalDailyRewardTime;
	/// <summary>
	/// Returns seconds until the next 10:00 local time, from 1 to 86400. sec runs 1 to 60 and min 0
	/// to 59, so a remainder of 60 seconds stands for a whole minute. At 14:20:30: sec 30, min 39,
	/// hr 4 then 3, then 22 - 3 = 19, giving 19h39m30s to 10:00 the next day.
	/// </summary>
	public int GetRemainingTimeForDailyReward()
	{
		if (System.DateTime.Now.Hour < 10)
		{
			sec = 60 - System.DateTime.Now.Second;
			min = 59 - System.DateTime.Now.Minute;
			hr = 10 - System.DateTime.Now.Hour;
			// Minute never exceeds 59, so this always holds; the hour drops by one because min and
			// sec already cover the partial hour. At 08:30:15 the result is 1h29m45s.
			if (min > 0 || min == 0)
			{
				hr = hr - 1;
			}
			totalTime = (hr * 60 * 60) + (min * 60) + sec;
		}
		else if (System.DateTime.Now.Hour == 10)
		{
			sec = 60 - System.DateTime.Now.Second;
			min = 59 - System.DateTime.Now.Minute;
			// 82800 is 23 hours: inside the target hour the next one is a day away, so 10:15:00
			// gives 23h + 44m + 60s = 23h45m.
			totalTime = 82800 + (min * 60) + sec;
		}
		else if (System.DateTime.Now.Hour > 10)
		{
			sec = 60 - System.DateTime.Now.Second;
			min = 59 - System.DateTime.Now.Minute;
			hr = System.DateTime.Now.Hour - 10;
			if (min > 0 || min == 0)
			{
				hr = hr - 1;
			}
			hr = 22 - hr;
			totalTime = (hr * 60 * 60) + (min * 60) + sec;
		}
		return totalTime;
	}

	/// <summary>
	/// Same scheme with 18:00 as the target, from 1 to 86400 seconds. After 18 the branch uses the
	/// absolute hour: at 20:20:30, hr becomes 19, then 24 - 19 + 16 = 21, giving 21h39m30s to 18:00
	/// the next day.
	/// </summary>
	public int GetRemainingTimeForDailyChallenge()
	{
		if (System.DateTime.Now.Hour < 18)
		{
			sec = 60 - System.DateTime.Now.Second;
			min = 59 - System.DateTime.Now.Minute;
			hr = 18 - System.DateTime.Now.Hour;
			if (min > 0 || min == 0)
			{
				hr = hr - 1;
			}
			totalTime = (hr * 60 * 60) + (min * 60) + sec;
		}
		else if (System.DateTime.Now.Hour == 18)
		{
			sec = 60 - System.DateTime.Now.Second;
			min = 59 - System.DateTime.Now.Minute;
			totalTime = 82800 + (min * 60) + sec;
		}
		else if (System.DateTime.Now.Hour > 18)
		{
			sec = 60 - System.DateTime.Now.Second;
			min = 59 - System.DateTime.Now.Minute;
			hr = System.DateTime.Now.Hour;
			if (min > 0 || min == 0)
			{
				hr = hr - 1;
			}
			hr = 24 - hr + 16;
			totalTime = (hr * 60 * 60) + (min * 60) + sec;
		}
		return totalTime;
	}

	/// <summary>
	/// Posts one delayed OneSignal message chosen by name; unknown names post nothing. All work
	/// runs inside the IdsAvailable callback and only when a push token exists. Reward and
	/// challenge messages are skipped once their PlayerPrefs flag is 1, which their success
	/// callbacks set; nothing in this class clears those flags.
	/// </summary>
	public void ScheduleNotification(string name, float timeInSec)
	{

		Debug.Log("Local Noti ONesignal idAvail!");
		OneSignal.IdsAvailable((userId, pushToken) =>
		{
			Debug.Log("Local Noti DailyREWARD :: start ");


			if (pushToken != null)
			{
				Debug.Log("Local Noti DailyREWARD :: start ");

				if (name == "DailyReward")
				{
					// Now post data to OneSignal.
					if (PlayerPrefs.GetInt("DailyRewardOnesignalNoti") == 0)
					{
						// Quiet-hour shift: the new delay reaches eight hours past the original
						// delivery. With start 1, end 7 and a delivery at 03:20, hour 3 qualifies
						// and the message moves to 11:20.
						var tempincomingTime = DateTime.Now.AddSeconds(timeInSec);
						if (tempincomingTime.TimeOfDay.Hours > NoNotifiationTimeStart)
						{
							if (tempincomingTime.TimeOfDay.Hours < NoNotifiationTimeEnd)
							{
								int hour = tempincomingTime.TimeOfDay.Hours - NoNotifiationTimeStart;
								DateTime secondTime = tempincomingTime.AddHours(8);
								double secondsSpan = ((secondTime) - DateTime.Now).TotalSeconds;
								timeInSec = (float)secondsSpan;
							}
						}

						var notification = new Dictionary<string, object>();

						notification["contents"] = new Dictionary<string, string>() { { "en", "Today's Daily Reward is ready to be claimed! Play Masala Express now to collect it!" } };
						// "U" writes the send time converted to UTC, in the current culture's full
						// date and time pattern.
						notification["send_after"] = DateTime.Now.AddSeconds(timeInSec).ToString("U");
						notification["big_picture"] = "https://images.example/big_picture.png";
						notification["large_icon"] = "https://images.example/large_icon.png";
						// Targets only this device's cached UserId.
						notification["include_player_ids"] = new List<string>() { UserId };

						OneSignal.PostNotification(notification, (responseSuccess) =>
						{
							Debug.Log("Local Noti DailyREWARD :: 1st send after " + timeInSec.ToString());
							Debug.Log("Local Noti DailyREWARD Notification posted successful! Delayed by about 30 secounds to give you time to press the home button to see a notification vs an in-app alert.\n" + OneSignalPush.MiniJSON.Json.Serialize(responseSuccess));
							// Set only on success, so a failed post is tried again on a later
							// call.
							PlayerPrefs.SetInt("DailyRewardOnesignalNoti", 1);
						}, (responseFailure) => {
							Debug.Log("Local Noti DailyREWARD Notification failed to post:\n" + OneSignalPush.MiniJSON.Json.Serialize(responseFailure));
						});

					}
				}
				else if (name == "DailyChallenge")
				{
					Debug.Log("Local Noti DailyChallenge :: start ");
					// Now post data to OneSignal.
					if (PlayerPrefs.GetInt("DailyChallengeOnesignalNoti") == 0)
					{
						var tempincomingTime = DateTime.Now.AddSeconds(timeInSec);
						if (tempincomingTime.TimeOfDay.Hours > NoNotifiationTimeStart)
						{
							if (tempincomingTime.TimeOfDay.Hours < NoNotifiationTimeEnd)
							{
								int hour = tempincomingTime.TimeOfDay.Hours - NoNotifiationTimeStart;
								DateTime secondTime = tempincomingTime.AddHours(8);
								double secondsSpan = ((secondTime) - DateTime.Now).TotalSeconds;
								timeInSec = (float)secondsSpan;
							}
						}

						var notification = new Dictionary<string, object>();

						notification["contents"] = new Dictionary<string, string> {
								{ "en", "New Daily Challenges are now available! Play Masala Express now to complete them and earn rewards!" } };
						notification["send_after"] = DateTime.Now.AddSeconds(timeInSec).ToString("U");
						notification["include_player_ids"] = new List<string>() { UserId };
						notification["big_picture"] = "https://images.example/big_picture.png";
						notification["large_icon"] = "https://images.example/large_icon.png";

						OneSignal.PostNotification(notification, (responseSuccess) =>
						{
							Debug.Log("Local Noti DailyChallenge :: 2nd send after 06:15PM");
							Debug.Log("Local Noti DailyChallenge Notification posted successful! Delayed by about 30 secounds to give you time to press the home button to see a notification vs an in-app alert.\n" + OneSignalPush.MiniJSON.Json.Serialize(responseSuccess));
							PlayerPrefs.SetInt("DailyChallengeOnesignalNoti", 1);
						}, (responseFailure) => {
							Debug.Log("Local Noti DailyChallenge Notification failed to post:\n" + OneSignalPush.MiniJSON.Json.Serialize(responseFailure));
						});
					}
				}
				else if (name == "SuppliesFull")
				{
					Debug.Log("Local Noti Supplies :: start ");


					// Now post data to OneSignal.
					if (PlayerPrefs.GetInt("SuppliesFullOnesignalNoti") == 0)
					{
						// Same quiet-hour shift as for the reward and challenge messages.
						var tempincomingTime = DateTime.Now.AddSeconds(timeInSec);
						if (tempincomingTime.TimeOfDay.Hours > NoNotifiationTimeStart)
						{
							if (tempincomingTime.TimeOfDay.Hours < NoNotifiationTimeEnd)
							{
								int hour = tempincomingTime.TimeOfDay.Hours - NoNotifiationTimeStart;
								DateTime secondTime = tempincomingTime.AddHours(8);
								double secondsSpan = ((secondTime) - DateTime.Now).TotalSeconds;
								timeInSec = (float)secondsSpan;
							}
						}

						var notification = new Dictionary<string, object>();

						notification["contents"] = new Dictionary<string, string> {
								{ "en", "You have enough supplies to serve some waiting customers! Play Masala Express now!" } };
						notification["send_after"] = DateTime.Now.AddSeconds(timeInSec).ToString("U");
						notification["big_picture"] = "https://images.example/big_picture.png";
						notification["large_icon"] = "https://images.example/large_icon.png";
						notification["include_player_ids"] = new List<string>() { UserId };

						OneSignal.PostNotification(notification, (responseSuccess) =>
						{
							Debug.Log("Local Noti Supplies:: supplies notification after >> " + timeInSec.ToString());
							Debug.Log("Local Noti Supplies Notification posted successful! Delayed by about 30 secounds to give you time to press the home button to see a notification vs an in-app alert.\n" + OneSignalPush.MiniJSON.Json.Serialize(responseSuccess));
						}, (responseFailure) => {
							Debug.Log("Local Noti Supplies Notification failed to post:\n" + OneSignalPush.MiniJSON.Json.Serialize(responseFailure));
						});
					}
				}
				else if (name == "DayTime")
				{
					// DayTime posts at the given delay with no flag and no quiet-hour check, so
					// every call posts another message.
					var notification = new Dictionary<string, object>();

					notification["contents"] = new Dictionary<string, string> {
								{ "en", "You have Cross Promo Notification" } };
					notification["send_after"] = DateTime.Now.AddSeconds(timeInSec).ToString("U");
					notification["big_picture"] = "https://images.example/big_picture.png";
					notification["large_icon"] = "https://images.example/large_icon.jpg";
					notification["include_player_ids"] = new List<string>() { UserId };

					OneSignal.PostNotification(notification, (responseSuccess) =>
					{
						Debug.Log("Local Noti DatTIme:: supplies notification after >> " + timeInSec.ToString());
						Debug.Log("Local Noti DatTIme Notification posted successful! Delayed by about 30 secounds to give you time to press the home button to see a notification vs an in-app alert.\n" + OneSignalPush.MiniJSON.Json.Serialize(responseSuccess));
					}, (responseFailure) => {
						Debug.Log("Local Noti DatTIme Notification failed to post:\n" + OneSignalPush.MiniJSON.Json.Serialize(responseFailure));
					});
				}
			}

			else
			{
				// Reached when the device has no push token yet; the request is dropped, not
				// retried.
				Debug.Log("Local Noti Error.. ");
			}

		});
	}



	/// <summary>
	/// OneSignal calls this when the user opens a notification. Additional data is forwarded
	/// through the static _ref rather than this instance.
	/// </summary>
	private void HandleNotificationOpened(OSNotificationOpenedResult result)
	{
		OSNotificationPayload payload = result.notification.payload;
		string message = payload.body;
		string actionID = result.action.actionID;

		print("GameControllerExample:HandleNotificationOpened: " + message);
		extraMessage = "Notification opened with text: " + message;

		var additionalData = payload.additionalData;
		if (additionalData == null)
		{
			Debug.Log("[HandleNotificationOpened] Additional Data == null");
		}
		else
		{
			Debug.Log("[HandleNotificationOpened] message " + message + ", additionalData: " + OneSignalPush.MiniJSON.Json.Serialize(additionalData));
			_ref.notificationpenedallback(additionalData);
		}

		// A pressed action button's ID replaces the body text set above.
		if (actionID != null)
			extraMessage = "Pressed ButtonId: " + actionID;
	}

	/// <summary>
	/// Expects a "test" entry whose text parses as an int; the indexer throws KeyNotFoundException
	/// when the key is absent, and int.Parse throws when the text is not a number.
	/// </summary>
	public void notificationpenedallback(Dictionary<string, object> additionalData)
	{
		Debug.Log("Contains The value---- " + int.Parse(additionalData["test"].ToString()));
	}

	/// <summary>
	/// Logs, then finishes after yielding a single frame.
	/// </summary>
	IEnumerator waitAndShowNewCuisine(int cuisineId)
	{
		Debug.Log("xxxxxxx Now Showing New Cuisine xxxxxxxxxxxxxxxxxxxx ");

		yield return null;
	}

	/// <summary>
	/// Logs, then finishes after yielding a single frame.
	/// </summary>
	IEnumerator waitAndShowSalesandOffers(int offerId)
	{
		Debug.Log("xxxxxxx Now Showing New Sales and Offers xxxxxxxxxxxxxxxxxxxx ");

		yield return null;
	}

	/// <summary>
	/// Wraps a date as a Windows file time, a count of 100-nanosecond ticks held in a long; each
	/// implicit conversion logs that it ran.
	/// </summary>
	struct JsonDateTime
	{
		public long value;

		public static implicit operator DateTime(JsonDateTime jdt)
		{
			Debug.Log("Converted to time");
			// The result has Kind Utc, so callers wanting local time must convert it.
			return DateTime.FromFileTimeUtc(jdt.value);
		}
		public static implicit operator JsonDateTime(DateTime dt)
		{
			Debug.Log("Converted to JDT");
			JsonDateTime jdt = new JsonDateTime();
			// ToFileTimeUtc converts Local values to UTC first, treats Unspecified as already UTC,
			// and throws for times before the file-time epoch.
			jdt.value = dt.ToFileTimeUtc();
			return jdt;
		}
	}
}
