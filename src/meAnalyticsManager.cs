/*
 * Every public method here passes a fixed event name and its name/value pairs to LogEvent, the
 * only place that calls FirebaseAnalytics. Callers reach the component through the static
 * Instance. Awake records the instance, raises the Firebase flag and logs the start screen unless
 * a restart was flagged. ItemBurenCount and levelStartTime are kept on the component and read only
 * when SetLevelEnd builds the end-of-level event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Firebase.Analytics;

/// <summary>
/// The game's analytics: every method builds one event (a name and its parameters) and hands it to
/// Firebase Analytics. Empty values are left out of an event.
/// </summary>
public class meAnalyticsManager : MonoBehaviour
{
	/// <summary>
	/// Filled by Awake, or by the getter below if Instance is read before this Awake has run.
	/// </summary>
	static meAnalyticsManager instance;

	/// <summary>
	/// Set before the scene is reloaded (data reset, cloud sync), so the reload is not counted as a launch.
	/// </summary>
	public static bool isGameRestart = false;

	/// <summary>
	/// Found on first use as well, because the game controller reports a first launch from its own Awake.
	/// </summary>
	public static meAnalyticsManager Instance
	{
		get
		{
			if (instance == null)
			{
				// FindObjectOfType returns null when no active meAnalyticsManager is in the scene,
				// so callers then get null and the next read searches again.
				instance = FindObjectOfType<meAnalyticsManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Firebase is ready; remote config and level downloads are gated on it.
	/// </summary>
	public bool isFirebaseAnalyticsEnabled = false;

	/// <summary>
	/// Sent as items_burnt by SetLevelEnd; no method in this class changes it.
	/// </summary>
	public int ItemBurenCount;
	public int ItemTrashCount;
	/// <summary>
	/// Starts at the time the component is created, so play_seconds counts from then until another
	/// component resets it.
	/// </summary>
	public DateTime levelStartTime = DateTime.Now;

	void Awake()
	{
		instance = this;
		// Set on every Awake, whether or not the start screen is logged.
		isFirebaseAnalyticsEnabled = true;
		// The flag covers one scene load only: it is cleared right after, so the reload after a
		// data reset skips the start screen event but the next launch logs it again.
		if (!isGameRestart)
		{
			setScreenEvent(Screens.Analytics_Start_Screen);
		}
		isGameRestart = false;
	}

	/// <summary>
	/// Logs eventName with the given name/value pairs, e.g. LogEvent("Wins", "cuisine", "1", "level", "7").
	/// </summary>
	void LogEvent(string eventName, params string[] nameValuePairs)
	{
		List<Parameter> parameters = new List<Parameter>();
		// Pairs are read two at a time; with an odd count the last name has no value and is
		// dropped. Five strings give pairs (0,1) and (2,3), and index 4 is ignored; with no
		// strings the event goes out with no parameters.
		for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
		{
			// Null or empty values drop the whole pair, name included: SetWins("2", "") sends only
			// cuisine = "2".
			if (!string.IsNullOrEmpty(nameValuePairs[i + 1]))
			{
				parameters.Add(new Parameter(nameValuePairs[i], nameValuePairs[i + 1]));
			}
		}
		// The event is sent even when every pair was dropped.
		FirebaseAnalytics.LogEvent(eventName, parameters.ToArray());
	}

	public void setScreenEvent(Screens screen)
	{
		// The parameter is the screen's Value string, not the screen object itself.
		LogEvent("Screen_Event", "screen_name", screen.Value);
	}

	public void LogFacebookEvent(string eventName)
	{
		// The caller's name is used as the event name as given, with no parameters.
		LogEvent(eventName);
	}

	public void setDailyTaskData(string status, string taskName)
	{
		LogEvent(EventName.Daily_Challenges.Value, "task", taskName, "status", status);
	}

	public void setCustomer_Served(string level, string cuisine, string detail)
	{
		LogEvent("Customer_Served", "level", level, "cuisine", cuisine, "detail", detail);
	}

	public void SetAverageFPS(string fps)
	{
		LogEvent(EventName.Average_FPS.Value, "fps", fps);
	}

	public void SetLoadingTimeEvent(string seconds)
	{
		LogEvent(EventName.Loading_Time.Value, "seconds", seconds);
	}

	public void SetGameLaunchEvent(string lastCompletedLevel, string userId, string coins, string gems, string totalCoinsEarned, string totalCoinsSpent,
		string extra1, string extra2, string totalSuccessAds, string totalIAPMade, string cuisinesIntroduced, string sessionCounter)
	{
		// Twelve pairs in a fixed order; any value left empty is simply missing from that launch's
		// event.
		LogEvent(EventName.Game_Launch.Value, "level", lastCompletedLevel, "user_id", userId, "coins", coins, "gems", gems,
			"coins_earned", totalCoinsEarned, "coins_spent", totalCoinsSpent, "extra1", extra1, "extra2", extra2,
			"ads_watched", totalSuccessAds, "iap_made", totalIAPMade, "cuisines", cuisinesIntroduced, "session", sessionCounter);
	}

	public void setCuisine_1_Complete(string daysSinceInstall, string adsForSupplies, string adsForTwoX, string adsForPowerups, string adsForUpgrades, string totalStars)
	{
		LogEvent("Cuisine_1_Complete", "days_since_install", daysSinceInstall, "ads_supplies", adsForSupplies, "ads_2x", adsForTwoX,
			"ads_powerups", adsForPowerups, "ads_upgrades", adsForUpgrades, "stars", totalStars);
	}

	public void setCuisine_Complete(int cuisine, string daysSinceInstall, string daysSinceUnlock, string adsForSupplies, string adsForTwoX, string adsForPowerups, string adsForUpgrades, string totalStars)
	{
		// The event name is built from the number, so cuisine 3 gives "Cuisine_3_Complete". Unlike
		// setCuisine_1_Complete, this event also carries days_since_unlock.
		LogEvent("Cuisine_" + cuisine + "_Complete", "days_since_install", daysSinceInstall, "days_since_unlock", daysSinceUnlock,
			"ads_supplies", adsForSupplies, "ads_2x", adsForTwoX, "ads_powerups", adsForPowerups, "ads_upgrades", adsForUpgrades, "stars", totalStars);
	}

	public void setFirstLaunchEvent(string installDate)
	{
		LogEvent("First_Launch", "install_date", installDate);
	}

	public void SetEarlyUnlockCuisineEvent(string levelAchieved, string cuisineName, string gems)
	{
		LogEvent(EventName.Early_Unlock_Cuisine.Value, "level", levelAchieved, "cuisine", cuisineName, "gems", gems);
	}

	public void SetCuisineUnlockedEvent(string level, string cuisine, string detail)
	{
		LogEvent(EventName.Cuisine_Unlocked.Value, "level", level, "cuisine", cuisine, "detail", detail);
	}

	/// <summary>
	/// Cuisines 2, 3 and 4 have their own unlock events.
	/// </summary>
	public void SetCusineUnlockEvent(int cuisine)
	{
		// Any other number, such as 1 or 5, logs nothing.
		if (cuisine == 2)
			LogEvent(EventName.Southern_Unlocked.Value);
		else if (cuisine == 3)
			LogEvent(EventName.Coastal_Unlocked.Value);
		else if (cuisine == 4)
			LogEvent(EventName.Indochina_Unlocked.Value);
	}

	public void SetCuisineCompletedEvent(string maxCompletedLevel, string cuisine, string detail)
	{
		LogEvent(EventName.Cuisine_Completed.Value, "level", maxCompletedLevel, "cuisine", cuisine, "detail", detail);
	}

	public void SetAfterLevel4TutorialFreeGems(string gems)
	{
		LogEvent(EventName.After_Level4_Tutorial_Free_Gems.Value, "gems", gems);
	}

	public void SetvideoAdsSuccessFulEvent(string level, string screen, string coins, string gems, string supplies, string powerups, string other)
	{
		LogEvent(EventName.Video_Ad_Successful.Value, "level", level, "screen", screen, "coins", coins, "gems", gems,
			"supplies", supplies, "powerups", powerups, "other", other);
	}

	public void SetvideoAdFailedEvent(string level, string screen)
	{
		LogEvent(EventName.Video_Ad_Failed.Value, "level", level, "screen", screen);
	}

	public void SetvideoAdsCancelledEvent(string level, string screen)
	{
		LogEvent(EventName.Video_Ad_Cancelled.Value, "level", level, "screen", screen);
	}

	public void onMarketOpen()
	{
		LogEvent("Market_Open");
	}

	public void onMarketClose()
	{
		LogEvent("Market_Close");
	}

	public void onShopOpen(string shop)
	{
		LogEvent("Shop_Open", "shop", shop);
	}

	public void SetWins(string cuisine, string level)
	{
		LogEvent(EventName.Wins.Value, "cuisine", cuisine, "level", level);
	}

	public void SetLosses(string cuisine, string level)
	{
		LogEvent(EventName.Losses.Value, "cuisine", cuisine, "level", level);
	}

	public void SetRetries(string cuisine, string level)
	{
		LogEvent(EventName.Retries.Value, "cuisine", cuisine, "level", level);
	}

	public void sendProLevelData(int cuisine, int level)
	{
		// Both numbers go through ToString, so they are never empty and both parameters are always
		// sent.
		LogEvent("Level_Progression", "cuisine", cuisine.ToString(), "level", level.ToString());
	}

	public void SetFoodTrashEvent(string cuisine, string level, string count, string amount)
	{
		LogEvent(EventName.Food_Trash.Value, "cuisine", cuisine, "level", level, "count", count, "amount", amount);
	}

	/// <summary>
	/// The level's play time is measured from levelStartTime, set when the level goes in game.
	/// </summary>
	public void SetLevelEnd(string cuisine, string level, string powerup, string stars, string totalCoins, string totalSuccessAds,
		string totalIAPMade, string totalCoinsEarned, string totalCoinsSpent, string extra1, string extra2, string finalCoins,
		string extra3, string coinsWithoutTip, string tips, string customersServed, string timeLeft, string foodTrashCount)
	{
		// Besides the caller's values, two are taken from this component: items_burnt from
		// ItemBurenCount, and play_seconds as the whole seconds since levelStartTime. The cast
		// truncates, so 95.7 seconds is sent as "95".
		LogEvent(EventName.End_Level.Value, "cuisine", cuisine, "level", level, "powerup", powerup, "stars", stars, "coins", totalCoins,
			"ads_watched", totalSuccessAds, "iap_made", totalIAPMade, "coins_earned", totalCoinsEarned, "coins_spent", totalCoinsSpent,
			"extra1", extra1, "extra2", extra2, "final_coins", finalCoins, "extra3", extra3, "coins_without_tip", coinsWithoutTip,
			"tips", tips, "customers_served", customersServed, "time_left", timeLeft, "food_trash", foodTrashCount,
			"items_burnt", ItemBurenCount.ToString(), "play_seconds", ((int)(DateTime.Now - levelStartTime).TotalSeconds).ToString());
	}

	public void SendLevelEndCoinData(string cuisine, string level)
	{
		LogEvent(EventName.End_Of_Level_Coins.Value, "cuisine", cuisine, "level", level);
	}

	public void set_2x_RewardTaken(string cuisine, string level)
	{
		LogEvent("Double_Reward_Taken", "cuisine", cuisine, "level", level);
	}

	public void SendDataForPlayerLifeTime(string activeDay, string daysFromInstall)
	{
		LogEvent(EventName.Player_Lifetime.Value, "active_day", activeDay, "days_from_install", daysFromInstall);
	}

	public void setLevelStart(string cuisine, string level)
	{
		LogEvent(EventName.Start_Level.Value, "cuisine", cuisine, "level", level);
	}

	public void setmarketUpgradeRemaining(string cuisine, string level)
	{
		LogEvent("Market_Upgrade_Remaining", "cuisine", cuisine, "level", level);
	}

	public void reportItemBurn(string itemName)
	{
		LogEvent("Item_Burn", "item", itemName);
	}

	public void reportItemPickAnalytics(string itemName)
	{
		LogEvent("Item_Pick", "item", itemName);
	}

	public void reportPlaceItemAnalytics(string itemName)
	{
		LogEvent("Item_Place", "item", itemName);
	}
}
