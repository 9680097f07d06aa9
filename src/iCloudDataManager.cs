/*
 * Publishes this component as the static instance in Awake and holds sync state and cloud player
 * data fields.
 */
using UnityEngine;

public class iCloudDataManager : MonoBehaviour {
	public static iCloudDataManager instance;

	bool isSyncCompleted;
	public bool isClouddataDownloaded;
	PlayerData cloudData;
	string PlayerId = string.Empty;
	void Awake()
	{
		instance = this;
	}
}
