/*
 * Coordinates sign-in and cloud saves through meGpsController, with a static instance set in
 * Awake. StartAuthentication starts the controller, checks login half a second later, and
 * schedules a save every 60 seconds. Saves also run on pause and on quit. Each save attempt
 * increments playerDaya.fileID, but uploads only when the internet is reachable and the user is
 * logged in.
 */
using Prime31;
using UnityEngine;

public class UserAuthenticationManager : MonoBehaviour
{
   public me_LocalNotificationController notification;
    private static UserAuthenticationManager instance = null;


    /// <summary>
    /// Null until Awake has run on a scene object.
    /// </summary>
    public static UserAuthenticationManager Instance
    {
        get { return instance; }
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    public void StartAuthentication()
    {
        Debug.Log("GPG 1: Start Authentication Called Here ");
        meGpsController.instance.StartGPSController();
        // Both calls look up methods by string name. InvokeRepeating with float.Epsilon runs the
        // first save almost at once, then repeats every 60 seconds, and each call to
        // StartAuthentication adds another repeating schedule.
        Invoke("CheckUserAlreadyLogin", 0.5f);
        InvokeRepeating("saveDataToCloud", float.Epsilon, 60);

    }

    void CheckUserAlreadyLogin()
    {
        if (LoadingController.instance.checkInternetAvailability())
        {
            Debug.Log("GPG 2: CheckUserAlreadyLogin Called Here " + meGameController.playerDaya.isLogedInGPS);
                meGpsController.instance.AuthenticateUserForGPS();
        }
    }
    void LoadLocalData()
    {
        DataLoaderController.instance.LoadData();
    }

    void OnApplicationQuit()
    {
		saveDataToCloud();
    }
   
    void OnApplicationFocus(bool hasFocus)
    {

    }
   
    
    /// <summary>
    /// Unity calls this with true when pausing and with false when resuming, so a save runs both
    /// times.
    /// </summary>
    void OnApplicationPause(bool status)
    {
		
        saveDataToCloud();
    }
   
    public void saveDataToCloud()
    {
        // Incremented on every attempt, even when the upload is skipped.
        meGameController.playerDaya.fileID += 1;
        if (LoadingController.instance.checkInternetAvailability()&& meGpsController.instance.CheckUserLoggedIn())
            meGpsController.instance.SaveDataToCloud();

        Debug.Log("GPG : saveDataToCloud Called Here " + meGameController.playerDaya.fileID);
    }

    /// <summary>
    /// Acts as a toggle: when logged in it signs out, otherwise it starts authentication. With no
    /// internet, it does nothing.
    /// </summary>
    public void authonticateUserWithGPS()
    {
        if (LoadingController.instance.checkInternetAvailability())
        {
            
            if (meGpsController.instance.CheckUserLoggedIn())
            {
                signOut();
            }
            else
                meGpsController.instance.AuthenticateUserForGPS();
        }
    }

    public void signOut()
    {
        if (LoadingController.instance.checkInternetAvailability())
        {
            meGpsController.instance.signOut();
            
           
        }
    }


    public void loadDataWhenGameStart()
    {
        if (meGpsController.instance.CheckUserLoggedIn())
            meGpsController.instance.LoadCloudData();
       
    }
    public void loadCloudDataToLocal()
    {
        meGpsController.instance.loadCloudDataToLocal();
    }
    public void loadLocalData()
    {
      
        meGpsController.instance.goWithLocalData();
    }

    public void showTost(string msg)
    {
        Prime31.EtceteraAndroid.showToast(msg, false);
    }
}
