/*
 * Wraps an Android interstitial ad plugin object reached through AndroidJavaObject. The setters
 * only store options in fields; loadInterstitialAd pushes the stored options to the plugin and
 * then requests an ad, passing this GameObject's name with the request. The private on... methods
 * receive string messages and forward them to the listener given at load time or to the separate
 * status listener. Awake must run first, because it creates the Java objects that load, show and
 * setLogLevel call into.
 */
using UnityEngine;

public class ZaprInterstitialAdPlugin : MonoBehaviour
{
    private AndroidJavaObject activityContext;
    private AndroidJavaObject zaprInterstitialPlugin;
    private bool isTestMode;
    /// <summary>
    /// -1 means unset; setUserInfo accepts only ages from 1 to 119.
    /// </summary>
    private int userAge = -1;
    private IZaprInterstitialAdListener listener;
    private IZaprAdStatusListener mAdStatusListener;
    private GameObject gameObj;
    private string gameObjName;
    /// <summary>
    /// Sent on every load, even when never changed.
    /// </summary>
    private string backgroundColor = "#DD000000";
    private string customAdServerUrl;
    private bool permissionRequestEnabled;
    private string userGender;


    public ZaprInterstitialAdPlugin()
    {
    }

    private void Awake()
    {
        activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        zaprInterstitialPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.banner.ZaprInterstitialPlugin");
    }

    public void loadInterstitialAd(string adUnitId, IZaprInterstitialAdListener interstitialListener)
    {   
        // The listener is replaced even when adUnitId is null and no request is made.
        listener = interstitialListener;
        if (adUnitId != null)
        {
            // A local variable that shadows the field of the same name. It holds the current
            // object name, which is passed with the load request.
            string gameObjName = gameObject.name;

            // Options are pushed only when true or non-null, so false or null is never sent.
            // Calling setTestModeEnabled(false) after true sends nothing for that option.
            if (isTestMode)
            {
                zaprInterstitialPlugin.Call("setTestModeEnabled", isTestMode);
            }

            if (customAdServerUrl != null)
            {
                zaprInterstitialPlugin.Call("setAdServerUrl", customAdServerUrl);
            }

            if (permissionRequestEnabled)
            {
                zaprInterstitialPlugin.Call("setPermissionRequestEnabled", permissionRequestEnabled);
            }

            // User info is sent when either part is set. setUserInfo(0, "f") leaves the age at -1,
            // so this calls setUserInfo(-1, "f").
            if (userAge > 0 || userGender != null)
            {
                zaprInterstitialPlugin.Call("setUserInfo", userAge, userGender);
            }

            zaprInterstitialPlugin.Call("setBackgroundColor", backgroundColor);
            zaprInterstitialPlugin.Call("loadInterstitialAd", activityContext, adUnitId, gameObjName);
        }
        else
        {

            Debug.Log("AdUnit id is invalid");
        }

    }

    public void setAdStatusListener(IZaprAdStatusListener adStatusListener)
    {
        mAdStatusListener = adStatusListener;
    }

  

    public void showInterstitialAd()
    {
        zaprInterstitialPlugin.Call("showInterstitialAd");
    }
    public void destroy()
    {
        // The null check lets destroy run safely even when Awake has not created the plugin.
        if (zaprInterstitialPlugin != null)
            zaprInterstitialPlugin.Call("destroyInterstitialAd");
    }

    public void setLogLevel(string logLevel)
    {
        if (logLevel != null)
        {
            // The value is lowercased, then accepted only if it is one of six level names. "WARN"
            // is sent as "warn"; null or any other name is ignored silently.
            logLevel = logLevel.ToLower();
            if (logLevel.Equals("verbose") || logLevel.Equals("debug") || logLevel.Equals("info") || logLevel.Equals("warn") || logLevel.Equals("error") || logLevel.Equals("none"))
            {
                zaprInterstitialPlugin.Call("setLogLevel", logLevel);
            }
        }
    }

    public void setTestModeEnabled(bool enableTestMode)
    {
        isTestMode = enableTestMode;
    }

    public void setAdServerUrl(string adServerUrl)
    {
        customAdServerUrl = adServerUrl;
    }

    public void setInterstitialAdBackgroundColor(string colorString)
    {
        backgroundColor = colorString;
    }

    public void enableRuntimePermissionRequest(bool enable)
    {
        permissionRequestEnabled = enable;
    }

    public void setUserInfo(int age, string gender)
    {
        // Out-of-range ages and a null gender are ignored, so earlier values remain.
        if (age > 0 && age < 120)
        {
            userAge = age;
        }
        if (gender != null)
        {
            userGender = gender;
        }
    }

    /// <summary>
    /// The message string is ignored here; only the error callback passes its message on.
    /// </summary>
    private void onZaprInterstitialAdLoaded(string message)
    {
        if (listener!=null)
        {
            listener.onInterstitialAdReady();
        }


    }

    private void onZaprInterstitialAdShown(string message)
    {
        if (listener != null)
        {
            listener.onInterstitialAdShown();
        }
    }

    private void onZaprInterstitialAdClicked(string message)
    {
        if (listener!=null)
        {
            listener.onInterstitialAdClicked();
        }
    }

    private void onZaprInterstitialAdClosed(string message)
    {
        if (listener != null)
        {
            listener.onInterstitialAdClosed();
        }
    }

    private void onZaprFailedToLoadInterstitialAd(string message)
    {
        if (listener!=null)
        {
            listener.onInterstitialAdError(message);
        }
    }

    private void onZaprAdAlreadyLoaded(string adUnitId)
    {
        if (mAdStatusListener!=null)
        {
            mAdStatusListener.onAdAlreadyLoaded(adUnitId);
        }
    }

    private void onZaprAdRequestBlocked(string response)
    {
        if (mAdStatusListener!=null)
        {
            string[] blockedResponseArray = response.Split('|');
            // The response is read as "code|text": for "3|reason", the listener gets 3 and
            // "reason". A response with no '|' throws IndexOutOfRangeException, and a non-numeric
            // code throws FormatException.
            mAdStatusListener.onAdRequestBlocked(int.Parse(blockedResponseArray[0]), blockedResponseArray[1]);
        }
    }

}
