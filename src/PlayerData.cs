using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The player's progress, saved whole with BinaryFormatter by meGameController.Save/LoadData, so
/// every nested type is [Serializable] and a renamed field loses old saves. The field values are
/// what a new player starts with; Init, run after every load, adds the cuisine entries.
/// </summary>
[Serializable]
public class PlayerData
{
	// currency
	public int _coins = 200;
	public int _gems = 20;
	public int _supplies = 50;

	// supplies: a level costs _PerGameSupplyCost; supplyGenerationUnits come back every
	// supplyunitGenerationTime seconds up to supplyMaxAmount.
	public int _PerGameSupplyCost = 10;
	public int supplyMaxAmount = 50;
	public int supplyGenerationUnits = 1;
	public int supplyunitGenerationTime = 60;
	[XmlIgnore]
	public TimeSpan supplytimeLeft;
	public DateTime supplysavingTime;

	// progress
	public List<CuisineData> CuisinData = new List<CuisineData>();
	public List<int> iCurrentStars = new List<int>();
	public int cuisine1MaxCompletedLevel;
	public int cuisine2MaxCompletedLevel;
	public int cuisine3MaxCompletedLevel;
	public int cuisine4MaxCompletedLevel;

	// counters for analytics, ads and offers
	public int sessionCounter;
	public int TotalCoins_Earned;
	public int TotalCoins_Spend;
	public int Total_Success_Ads;
	public int TotalIAPMade;
	public string IAPString = "";
	public int totalSecondRemainingDC;
	public int totalSecondRemainingDR;
	public int coinsEarnedFromDailyChallange;
	public int totalTimesLevelPlayed;
	public int showAdsAfterLevel = 5;
	public int nextLevelToShowAds;
	public int frequencyOfLevel = 3;
	public int rateOfForcedAds = 3;
	public bool isForceAdsEnable = true;
	public bool isReset;
	public int specialOfferPurchasedCount;
	public int DaysFromInstall;
	public int ActiveDay;
	public int fileID;
	public int WeekNo_CoinOffer_1;
	public int WeekNo_CoinOffer_2;
	public int WeekNo_CoinOffer_3;
	public DateTime gameInstalledAtTime;
	public DateTime cuisineTwoUnlockedAtTime;
	public DateTime cuisineThreeUnlockedAtTime;
	public DateTime cuisineFourUnlockedAtTime;
	public DateTime lastLaunchTime;

	// settings
	public bool isMusicDisabled;
	public bool isSFXDisabled;

	// purchases
	public bool isUnlimitedLifePurchased;
	public bool isBaskedUpgradePurchased;
	public bool isGemPackPurchase;
	public bool isCoinPackPurchase;
	public bool isSupplyPackPurchase;
	public bool isRemoveAdsPurchased;
	public bool isCombo1Purchased;
	public bool isSpecialOfferPurchased;
	public bool isDiwaliComboPurchased;

	// flags
	public bool isDailyRewardReady;
	public bool isDailyRewardCollected;
	public bool isTapAndHoldTuorialfinished;
	public bool isStoryPlayed;
	public bool isLogedInGPS;
	public bool isCloudSyncWarningShown;
	public bool isThisExistingUser;
	public bool isExtra50SuppliesGivn;

	/// <summary>
	/// XmlSerializer writes no TimeSpan value, so the XML form carries supplytimeLeft in ticks
	/// under its own name. BinaryFormatter saves the field itself.
	/// </summary>
	[XmlElement("supplytimeLeft")]
	public long supplytimeLeftTicks
	{
		get { return supplytimeLeft.Ticks; }
		set { supplytimeLeft = new TimeSpan(value); }
	}

	/// <summary>
	/// A new player is installed now and waits one full supply cycle for the first supply.
	/// </summary>
	public PlayerData()
	{
		gameInstalledAtTime = DateTime.UtcNow;
		supplysavingTime = DateTime.Now;
		supplytimeLeft = TimeSpan.FromSeconds(supplyunitGenerationTime);
	}

	/// <summary>
	/// Adds what a new or older save lacks: one CuisineData per cuisine, in EnumCusine order, and a
	/// star count per cuisine. Runs after every load, so existing progress is left as it is.
	/// </summary>
	public void Init()
	{
		foreach (EnumCusine cusine in Enum.GetValues(typeof(EnumCusine)))
		{
			GetCuisineIndex(cusine);
		}
		while (iCurrentStars.Count < CuisinData.Count)
		{
			iCurrentStars.Add(0);
		}
	}

	/// <summary>
	/// Index of the cuisine's entry in CuisinData; an entry is added for a cuisine the save does not
	/// hold yet. The Northern kitchen is open from the start.
	/// </summary>
	public int GetCuisineIndex(EnumCusine cusine)
	{
		for (int i = 0; i < CuisinData.Count; i++)
		{
			if (CuisinData[i].cusineType == cusine)
			{
				return i;
			}
		}
		CuisineData data = new CuisineData();
		data.cusineType = cusine;
		data.isCuisineIntroduced = cusine == EnumCusine.Northen;
		CuisinData.Add(data);
		return CuisinData.Count - 1;
	}

	/// <summary>
	/// Gives the cuisine an upgrade entry for every appliance id of its kitchen, every raw item of
	/// its item data and every decor slot, keeping the levels already bought. Runs when the
	/// cuisine's kitchen starts, before anything reads the upgrades.
	/// </summary>
	public void initCuisineData(EnumCusine cusine)
	{
		CuisineData data = CuisinData[GetCuisineIndex(cusine)];

		Type appliances = typeof(DataConst.enNorthenAppliance);
		if (cusine == EnumCusine.Southern || cusine == EnumCusine.Coastal)
		{
			appliances = typeof(DataConst.enSouhernAppliance);
		}
		else if (cusine == EnumCusine.IndoChiense)
		{
			appliances = typeof(DataConst.enIndoChinaAppliance);
		}
		foreach (object id in Enum.GetValues(appliances))
		{
			data.appliancesUpgrade = AddUpgrade(data.appliancesUpgrade, (int)id, 0);
		}

		foreach (meRawItem rawItem in LevelConfigure.getInstance.GetCuisineFoodData(cusine).rawItemList.rawItems)
		{
			data.itemsUpgrade = AddUpgrade(data.itemsUpgrade, rawItem.rawItemId, rawItem.levelUpgrade.Length - 1);
		}

		foreach (DataConst.enDecor decor in Enum.GetValues(typeof(DataConst.enDecor)))
		{
			int maxLevel = 0;
			if (meSectionGeomatry.geomatry != null)
			{
				foreach (UIDecorUpgrades decorUpgrade in meSectionGeomatry.geomatry.kitchenController.decorUpgrades)
				{
					if (decorUpgrade.type == decor)
					{
						maxLevel = decorUpgrade.upgrades.Length - 1;
					}
				}
			}
			data.decorUpgrade = AddUpgrade(data.decorUpgrade, (int)decor, maxLevel);
		}
	}

	/// <summary>
	/// Returns the array with an entry for id, appended at level 0 when missing.
	/// </summary>
	static ItemUpgrades[] AddUpgrade(ItemUpgrades[] upgrades, int id, int maxLevel)
	{
		foreach (ItemUpgrades item in upgrades)
		{
			if (item.itemID == id)
			{
				return upgrades;
			}
		}
		ItemUpgrades upgrade = new ItemUpgrades();
		upgrade.itemID = id;
		upgrade.maxLevel = maxLevel;
		ItemUpgrades[] added = new ItemUpgrades[upgrades.Length + 1];
		upgrades.CopyTo(added, 0);
		added[upgrades.Length] = upgrade;
		return added;
	}

	/// <summary>
	/// One cuisine's progress. currentLevel is the level last selected (0 before any), levels the
	/// played levels in level order.
	/// </summary>
	[Serializable]
	public class CuisineData
	{
		public EnumCusine cusineType;
		public int currentLevel;
		public int day = 1;
		public int totalLevelPlayed;
		public int _totalCoinsCollected;
		public int _totalCustomerServed;
		public int adsWatchedForSupplies;
		public int adsWatchedForTwoXRewards;
		public int adsWatchedForPowerups;
		public int adsWatchedForUpgrades;
		public List<Level> levels = new List<Level>();
		public ItemUpgrades[] appliancesUpgrade = new ItemUpgrades[0];
		public ItemUpgrades[] itemsUpgrade = new ItemUpgrades[0];
		public ItemUpgrades[] decorUpgrade = new ItemUpgrades[0];
		public List<int> listPIdsIntroduced = new List<int>();
		public List<int> rawItemIds = new List<int>();
		public List<int> lvlswithPowerUps = new List<int>();
		public List<int> listUiTutorialID = new List<int>();
		public bool isCuisineIntroduced;
		public bool isDrinkTutorialFinish;
		public bool isBurnTutorialFinish;
		public bool isWarmingTutorialFinish;
		public bool isCrabSoupTutorialFinished;
		public bool isPrwanSoupTutorialFinished;
		public bool isSaladTutorialFinished;
		public bool isRiceTutorialFinished;
		public bool isDailyChallengeTutorialFinished;
		public bool isMainMenuTutorialFinished;
		public bool isPowerupSelectionTutorialFinished;
	}

	[Serializable]
	public class Level
	{
		public int levelNumber;
		public int levelStars;
		public bool isLevelObjCompleted;
		public bool isNewLevel;
	}

	/// <summary>
	/// Upgrade level bought for one appliance, raw item or decor slot; maxLevel is the highest.
	/// </summary>
	[Serializable]
	public class ItemUpgrades
	{
		public int itemID;
		public int upgradeLevel;
		public int maxLevel;
	}
}
