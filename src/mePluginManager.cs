using UnityEngine;

/// <summary>
/// Holds the game's device plugins: the rewarded video ads and the local notifications, plus the
/// connection check and Android toasts. The game controller finds it with FindObjectOfType.
/// </summary>
public class mePluginManager : MonoBehaviour
{
	public meVideoAdcontroller videoAd;

	/// <summary>
	/// Not a component, so it is made here; the game controller schedules through it on pause and quit.
	/// </summary>
	public me_LocalNotificationController notification = new me_LocalNotificationController();

	/// <summary>
	/// Any kind of connection (wifi or carrier) counts.
	/// </summary>
	public bool checkInternetAvailability()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void showTost(string msg)
	{
		Prime31.EtceteraAndroid.showToast(msg, false);
	}
}
