using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sign-in to the games service and the cloud copy of the save. The signed-in player is the device's
/// local player; the cloud copy is the file CloudData under persistentDataPath, written from
/// meGameController.playerDaya with the same BinaryFormatter format as the save.
/// </summary>
public class meGpsController : MonoBehaviour
{
	public static meGpsController instance;

	const string cloudDataFilename = "CloudData";
	const string localPlayerId = "LocalPlayer";

	bool isUserLoggedIn = false;

	string cloudDataPath
	{
		get { return Application.persistentDataPath + "/" + cloudDataFilename; }
	}

	void Awake()
	{
		instance = this;
	}

	public void StartGPSController()
	{
		Debug.Log("GPG : games service started");
	}

	/// <summary>
	/// Signs the local player in, then compares the cloud copy with the local data. Without a
	/// connection the sign-in fails and onGPGSignInFailed is raised.
	/// </summary>
	public void AuthenticateUserForGPS()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("GPG : sign in failed");
			if (Events.onGPGSignInFailed != null)
			{
				Events.onGPGSignInFailed();
			}
			return;
		}
		isUserLoggedIn = true;
		meGameController.playerDaya.isLogedInGPS = true;
		Debug.Log("GPG : signed in as " + localPlayerId);
		if (Events.onGPGSignInSucess != null)
		{
			Events.onGPGSignInSucess();
		}
		LoadCloudData();
	}

	public bool CheckUserLoggedIn()
	{
		return isUserLoggedIn;
	}

	public void signOut()
	{
		isUserLoggedIn = false;
		meGameController.playerDaya.isLogedInGPS = false;
		Debug.Log("GPG : signed out");
		if (Events.onGPGSignOut != null)
		{
			Events.onGPGSignOut();
		}
	}

	public string getUserID()
	{
		return isUserLoggedIn ? localPlayerId : string.Empty;
	}

	public void SaveDataToCloud()
	{
		if (!isUserLoggedIn)
		{
			return;
		}
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = new FileStream(cloudDataPath, FileMode.Create);
		bf.Serialize(file, meGameController.playerDaya);
		file.Close();
		Debug.Log("GPG : data saved to cloud");
	}

	/// <summary>
	/// After a data reset the cloud copy is replaced by the fresh data.
	/// </summary>
	public void ResetPlayerData()
	{
		SaveDataToCloud();
	}

	/// <summary>
	/// A cloud copy with more completed levels than the local data is offered in the cloud sync popup;
	/// otherwise the local data is saved over the cloud copy.
	/// </summary>
	public void LoadCloudData()
	{
		PlayerData cloudData = ReadCloudData();
		if (cloudData != null && completedLevels(cloudData) > completedLevels(meGameController.playerDaya))
		{
			Debug.Log("GPG : cloud data has more progress");
			meGameController.playerDaya.isCloudSyncWarningShown = true;
			UIRoot.root.popups.cloudSyncPopup.DisplyRoot();
		}
		else
		{
			SaveDataToCloud();
		}
	}

	/// <summary>
	/// The cloud copy becomes the local save, and the game restarts from it.
	/// </summary>
	public void loadCloudDataToLocal()
	{
		PlayerData cloudData = ReadCloudData();
		if (cloudData == null)
		{
			return;
		}
		meGameController.playerDaya = cloudData;
		meGameController.playerDaya.isLogedInGPS = true;
		meGameController.playerDaya.isCloudSyncWarningShown = true;
		meGameController.controller.Save();
		Debug.Log("GPG : cloud data loaded to local");
		meAnalyticsManager.isGameRestart = true;
		SceneManager.LoadScene(0);
	}

	/// <summary>
	/// The local data is kept and replaces the cloud copy.
	/// </summary>
	public void goWithLocalData()
	{
		meGameController.playerDaya.isCloudSyncWarningShown = true;
		SaveDataToCloud();
	}

	PlayerData ReadCloudData()
	{
		if (!File.Exists(cloudDataPath))
		{
			return null;
		}
		PlayerData data = null;
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Open(cloudDataPath, FileMode.Open);
		if (file.Length > 0)
		{
			data = (PlayerData)bf.Deserialize(file);
		}
		file.Close();
		return data;
	}

	int completedLevels(PlayerData data)
	{
		return data.cuisine1MaxCompletedLevel + data.cuisine2MaxCompletedLevel + data.cuisine3MaxCompletedLevel + data.cuisine4MaxCompletedLevel;
	}
}
