/*
 * Serializable data for a raw item and its upgrade levels; levelUpgrade is indexed by upgrade
 * level, as in meMixingStation.SetSprite.
 */
using System;
using UnityEngine;

[Serializable]
public class meRawItem
{
	meRawItem rawItem;
    public string rawItemName;
    public int rawItemId;
    public Texture2D rawItemTexture;
    public Upgrade[] levelUpgrade;
}

[Serializable]
public class Upgrade
{
    public int upgradeCost;
    public int wastageCost;
    public int coinsPerPotion;
    public int availableOnLevel;
    public bool isUpgradableViaVid;
    public Texture2D upgradeTexture;
}
