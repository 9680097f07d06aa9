/*
 * Serializable shop data for in-app purchase products. Each GameProduct holds its store IDs, a
 * product type stored as an int, display price strings and card tag flags. It also holds a list of
 * rewards, each with a reward type, an amount and an icon. AllProducts collects them in one
 * serializable list.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class AllProducts
{
    public List<GameProduct> products = new List<GameProduct>();
}
[System.Serializable]
public class GameProduct
{
    [Header("------------IAP data---------------")]
    public string productId;
    public string slashProductId;
    public List<string> alternateProductIDs;
    public bool slashEnable;
    public int productType; //Consumable = 0, NonConsumable = 1, Subscription = 2
    public string googlePlaySepecificId;
    public string appleStoreSpecificId;
    public List<ProductReward> productRewards;

    [Header("----------Card Specific data-----")]
    public bool isMostPopularTag;
    public bool isBestValue;
    public string iapValue;
    public string iapSlashValue;
    public int extraTagValue;
    public bool isSaleTag;
}

[System.Serializable]
public class ProductReward
{
    public IapRewardData rewardType;
    public int amount;
    public Sprite iconSprite;
}
