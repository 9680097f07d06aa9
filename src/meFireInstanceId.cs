/*
 * Keeps a static reference to the first instance that runs Awake, exposed through Instance. Also
 * holds public fields for an app id, a token and its display text.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase;


public class meFireInstanceId : MonoBehaviour {

	static meFireInstanceId instance;
	public string appIDString;
	public string appInstanceToken;
	public Text appIDText;
	Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
	public bool appTokenAvailable=false;

	public static meFireInstanceId Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		// here we are initializing our instance variable.
		if (instance == null)
		{
			instance = this;
		}
	}
}
