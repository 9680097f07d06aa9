/*
 * Plain serializable data holders edited in the Unity inspector: market cards with their upgrade
 * tiers, recommended maps and appliance upgrades, with no behaviour of their own.
 */
using System;
using UnityEngine;

[Serializable]
public class ApplianceUpgrades
{
    public string name;
    public Sprite processImg;
    public GameObject processObject;
    public int pid;
}

[Serializable]
public class RecommendedMap
{
    public int iLevelNum;
    public string SubjectName;
    public int iSujectUpgradeLvl;
    public int ID;
    /// <summary>
    /// Hidden from the inspector, so it is not authored with the other fields.
    /// </summary>
    [HideInInspector]
    public int idIndex;
    public UpgradeCardType type;
}

[Serializable]
public class MarketCard
{
    public int id;
    public int iActiveLvl;
    public string stName;
    public Sprite spImage;
    public MarketUpgrade[] upgrades;
}

[Serializable]
public class MarketUpgrade
{
    public string stDetails;
    public int icost;
    public bool isVidAdUpgrade;
    public Enum_Market_Card_Detail CardType;
}
