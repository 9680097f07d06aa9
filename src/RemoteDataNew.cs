using System;

/// <summary>
/// Raw item upgrade costs from remote config (JsonUtility); matched to the local raw items by list
/// position.
/// </summary>
[Serializable]
public class CuisineRawItemDataNew
{
	public RawItem[] rawItems;

	[Serializable]
	public class RawItem
	{
		public int rawItemId;
		public string rawItemName;
		public LevelUpgrade[] levelUpgrade;
	}

	[Serializable]
	public class LevelUpgrade
	{
		public int upgradeCost;
	}
}

/// <summary>
/// Appliance upgrade costs of the four cuisines' market cards from remote config (JsonUtility);
/// matched by position.
/// </summary>
[Serializable]
public class CuisineApplicanceNew
{
	public Appliance[] ApplianceNorthern;
	public Appliance[] ApplianceSouthern;
	public Appliance[] ApplianceCoastal;
	public Appliance[] ApplianceIndoChina;

	[Serializable]
	public class Appliance
	{
		public ApplianceUpgrade[] upgrades;
	}

	[Serializable]
	public class ApplianceUpgrade
	{
		public int icost;
	}
}
