using System;
using System.Collections.Generic;
using UnityEngine;
using Firebase.RemoteConfig;

/// <summary>
/// Firebase remote config and storage. Each remote value is read from remote config under its field's
/// name; a key remote config does not hold leaves the default the game falls back on: "" for the JSON
/// strings, 0 for numbers, empty lists, remote not allowed. Lists and the unlock stars come as
/// comma-separated text. Downloaded levels are stored encrypted, and no cipher is written here, so
/// Encrypt and Decrypt refuse and the game takes its built-in levels.
/// </summary>
public class meFireCompleteTask : MonoBehaviour
{
	public static meFireCompleteTask Instance;

	public bool isREmoteAllowed = false;
	public List<string> CuisineNames = new List<string>();

	public string CrossPromoFromRemote = string.Empty;
	public string remoteIapData = string.Empty;
	public string remoteVideoAdGemData = string.Empty;
	public string remotePowerUPOnNoVideo = string.Empty;
	public string suppliesData = string.Empty;
	public string rateUsdata = string.Empty;
	public string remoteNorthRawItemData = string.Empty;
	public string remoteSouthRawItemData = string.Empty;
	public string remoteCoastalRawItemData = string.Empty;
	public string remoteIndoChinaRawItemData = string.Empty;
	public string remoteApplianceData = string.Empty;
	public string remoteNorthDecorData = string.Empty;
	public string remoteSouthDecorData = string.Empty;
	public string remoteCoastalDecorData = string.Empty;
	public string remoteIndoChinaDecorData = string.Empty;
	public string updateCode = string.Empty;

	/// <summary>
	/// One entry per cuisine; 0 keeps the built-in unlock stars.
	/// </summary>
	public int[] remoteCuisineUnlockStars = new int[4];
	public List<string> remotePowerUPCostGemsList = new List<string>();

	public int remoteSupplyOnwatchVideo;
	public int remoteSuppliesProduct1Qty;
	public int remoteSuppliesProduct2Qty;
	public int remoteCoinDiffAdOption;
	public int remoteDailyChallengeCommonpercent;
	public int remoteDailyChallengeRarePercent;
	public int rateUsFirst;
	public int rateUsInterval;

	void Awake()
	{
		Instance = this;
		ReadRemoteValues();
	}

	void ReadRemoteValues()
	{
		isREmoteAllowed = FirebaseRemoteConfig.GetValue("isREmoteAllowed").BooleanValue;
		CuisineNames = RemoteList("CuisineNames", CuisineNames);

		CrossPromoFromRemote = RemoteString("CrossPromoFromRemote");
		remoteIapData = RemoteString("remoteIapData");
		remoteVideoAdGemData = RemoteString("remoteVideoAdGemData");
		remotePowerUPOnNoVideo = RemoteString("remotePowerUPOnNoVideo");
		suppliesData = RemoteString("suppliesData");
		rateUsdata = RemoteString("rateUsdata");
		remoteNorthRawItemData = RemoteString("remoteNorthRawItemData");
		remoteSouthRawItemData = RemoteString("remoteSouthRawItemData");
		remoteCoastalRawItemData = RemoteString("remoteCoastalRawItemData");
		remoteIndoChinaRawItemData = RemoteString("remoteIndoChinaRawItemData");
		remoteApplianceData = RemoteString("remoteApplianceData");
		remoteNorthDecorData = RemoteString("remoteNorthDecorData");
		remoteSouthDecorData = RemoteString("remoteSouthDecorData");
		remoteCoastalDecorData = RemoteString("remoteCoastalDecorData");
		remoteIndoChinaDecorData = RemoteString("remoteIndoChinaDecorData");
		updateCode = RemoteString("updateCode");

		List<string> unlockStars = RemoteList("remoteCuisineUnlockStars", null);
		if (unlockStars != null)
		{
			for (int i = 0; i < remoteCuisineUnlockStars.Length && i < unlockStars.Count; i++)
			{
				remoteCuisineUnlockStars[i] = int.Parse(unlockStars[i]);
			}
		}
		remotePowerUPCostGemsList = RemoteList("remotePowerUPCostGemsList", remotePowerUPCostGemsList);

		remoteSupplyOnwatchVideo = RemoteInt("remoteSupplyOnwatchVideo");
		remoteSuppliesProduct1Qty = RemoteInt("remoteSuppliesProduct1Qty");
		remoteSuppliesProduct2Qty = RemoteInt("remoteSuppliesProduct2Qty");
		remoteCoinDiffAdOption = RemoteInt("remoteCoinDiffAdOption");
		remoteDailyChallengeCommonpercent = RemoteInt("remoteDailyChallengeCommonpercent");
		remoteDailyChallengeRarePercent = RemoteInt("remoteDailyChallengeRarePercent");
		rateUsFirst = RemoteInt("rateUsFirst");
		rateUsInterval = RemoteInt("rateUsInterval");
		Debug.Log("Remote Config : values read, remote allowed " + isREmoteAllowed);
	}

	string RemoteString(string key)
	{
		return FirebaseRemoteConfig.GetValue(key).StringValue;
	}

	int RemoteInt(string key)
	{
		return (int)FirebaseRemoteConfig.GetValue(key).LongValue;
	}

	/// <summary>
	/// "a,b,c" as a list; an empty value keeps current.
	/// </summary>
	List<string> RemoteList(string key, List<string> current)
	{
		string value = RemoteString(key);
		if (value.Length == 0)
		{
			return current;
		}
		return new List<string>(value.Split(','));
	}

	/// <summary>
	/// Level files are downloaded from Firebase storage; there is no network here, so nothing is
	/// downloaded and the built-in levels stay.
	/// </summary>
	public void StartStorageTask()
	{
		Debug.Log("Storage : no download");
	}

	public static string Encrypt(string text)
	{
		throw new NotSupportedException("meFireCompleteTask.Encrypt: no cipher");
	}

	public static string Decrypt(string text)
	{
		throw new NotSupportedException("meFireCompleteTask.Decrypt: no cipher");
	}
}
