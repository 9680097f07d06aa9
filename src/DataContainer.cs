/*
 * Plain serializable data holders for reward entries, remote raw item and decor upgrade data,
 * level configuration references, and remote settings for supplies, the rate-us prompt,
 * cross-promotion, the video gem button and power-up pricing. None has behaviour beyond
 * constructors that copy their arguments into public fields. The [Serializable] attribute lets
 * Unity serialize those public fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RewardsData
{
    // base data
    public string name;
    public int id;
    public AdsManager.RewardType rewardType;
    public Rarity cardRarity;
    public CardVariatoin CardVariant;

    /// <summary>
    /// The Header attribute only groups the fields that follow in the Unity Inspector; it does not
    /// change the serialized data.
    /// </summary>
    [Header("------------Data---------")] public int cardProbability;
    public int daysToAppear;
    public int totalDaysAppear;

    //Reward Data
    [Header("------------Reward Data---------")] public int coinValue;
    public int gemValue;
    public int supplyValue;
    public int powerUpValue;
    public PowerUpType powerUpType;
}

// Remote raw item data
[Serializable]
public class RawItemRemote
{
    public List<meRawItem> rawItem;
}

//Remote upgrade data
[Serializable]
public class CuisineDecorDataRemote
{
    public UIDecorUpgrades[] decorUpgrades;
}

/// <summary>
/// Container for runtime data
/// </summary>
[Serializable]
public class LevelConfigData
{
    public meFoodItemList foodItemData;
    public meRawItemList rawItemData;
    public meSectionGeomatry cusineGeomatry;
}


[Serializable]
public class RemoteSuppliesData
{
    public int suppliesCostPerLevel;

    public int suppliesRechargeRate;

    public int suppliesUpperLimit;

    /// <summary>
    /// Arguments map in order onto cost per level, recharge rate and upper limit; there are no
    /// range checks, so negative or zero values are stored as given.
    /// </summary>
    public RemoteSuppliesData(int supplyCostPerLevel, int supplyRechargeRate, int supplyUpperLimit)
    {
        this.suppliesCostPerLevel = supplyCostPerLevel;
        this.suppliesRechargeRate = supplyRechargeRate;
        this.suppliesUpperLimit = supplyUpperLimit;
    }
}

[Serializable]
public class RemoteRateUs
{
    public int rateUsAfterlevel;

    public int rateUsInterval;

    /// <summary>
    /// The first argument becomes rateUsAfterlevel and the second becomes rateUsInterval.
    /// </summary>
    public RemoteRateUs(int rateUsFirst, int rateUSInterval)
    {
        this.rateUsAfterlevel = rateUsFirst;
        this.rateUsInterval = rateUSInterval;
    }
}


[Serializable]
public class RemoteCrosspromo
{
    public string crossPromoImageURL;

    public string crossPromoStoreURL;

    /// <summary>
    /// Both strings are stored without validation, so null or empty values pass through.
    /// </summary>
    public RemoteCrosspromo(string ImageUrl, string storeUrl)
    {
        this.crossPromoImageURL = ImageUrl;
        this.crossPromoStoreURL = storeUrl;
    }
}

[Serializable]
public class RemoteVideoAdGemButton
{
    public bool enableVideoButton;
    public int dailyGemFeatureReward;

    public RemoteVideoAdGemButton(bool enableV, int gemsR)
    {
        enableVideoButton = enableV;
        dailyGemFeatureReward = gemsR;
    }
}

[Serializable]
public class RemotePowerUpWithVideo
{
    public bool enablePowerUpOnNoVideo;
    public int powerUPCostOnNoVideo;

    public RemotePowerUpWithVideo(bool enablePowerUP, int powerUpCost)
    {
        enablePowerUpOnNoVideo = enablePowerUP;
        powerUPCostOnNoVideo = powerUpCost;
    }
}
