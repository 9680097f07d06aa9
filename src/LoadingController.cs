using System;
using UnityEngine;

/// <summary>
/// The loading step: notes when loading began (the game controller reports the loading time from
/// it), checks the connection and starts the sign-in and cloud save.
/// </summary>
public class LoadingController : MonoBehaviour
{
	public static LoadingController instance;

	void Awake()
	{
		instance = this;
		PlayerPrefs.SetString("SplashLoadingTime", DateTime.Now.ToString());
	}

	void Start()
	{
		UserAuthenticationManager.Instance.StartAuthentication();
	}

	public bool checkInternetAvailability()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
