using UnityEngine;

public class ZaprDataSdkPlugin : MonoBehaviour
{
    private AndroidJavaObject activityContext;
    private AndroidJavaObject zaprDataSdkPlugin;
    private bool isDataSdkDebuggingEnabled;
    private bool isRuntimePermissionRequestEnabled;
    private string privacyPolicyPageUrl;

    /// <summary>
    /// Settings from enableDebug, enableRuntimePermissionRequest and setPrivacyPolicyPageUrl take
    /// effect only if set before this call. Each call creates a new Java plugin object.
    /// </summary>
    public void startZaprService()
    {
        // The UnityPlayer static currentActivity exists only in an Android player. Elsewhere these
        // Java calls fail.
        activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        zaprDataSdkPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.data.ZaprDataSdkPlugin");

        // Without an activity, nothing is sent to the SDK, not even the stored settings.
        if (activityContext != null)
        {
            zaprDataSdkPlugin.Call("enableDebug", isDataSdkDebuggingEnabled);
            zaprDataSdkPlugin.Call("enableRuntimePermissionRequest", isRuntimePermissionRequestEnabled);
            // Sends null if setPrivacyPolicyPageUrl was never called.
            zaprDataSdkPlugin.Call("setPrivacyPolicyDialogLink", privacyPolicyPageUrl);
            zaprDataSdkPlugin.Call("start", activityContext);
        }

    }

    /// <summary>
    /// Uses its own fresh Java plugin object and does not depend on startZaprService having run.
    /// </summary>
    public void optOutOfZaprService()
    {
        activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        zaprDataSdkPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.data.ZaprDataSdkPlugin");

        if (activityContext != null)
        {
            zaprDataSdkPlugin.Call("optOut", activityContext);
        }

    }

    /// <summary>
    /// Like optOut, this builds a new plugin object and needs a current activity to do anything.
    /// </summary>
    public void optInToZaprService()
    {
        activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        zaprDataSdkPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.data.ZaprDataSdkPlugin");

        if (activityContext != null)
        {
            zaprDataSdkPlugin.Call("optIn", activityContext);
        }

    }

    /**
       Method to enable/disable debug mode of the Zapr Data SDK.

       param debug = bool value denoting whether to enable/disable debug.
       */
    public void enableDebug(bool debug)
    {
        isDataSdkDebuggingEnabled = debug;
    }

    /**
      Method to enable Runtime Permission Request on Marshmallow devices. The SDK is disabled by default to handle runtime permissions.

      param enable = bool value denoting whether to enable/ disable the runtime permission request.
     */
    public void enableRuntimePermissionRequest(bool enable)
    {
        isRuntimePermissionRequestEnabled = enable;
    }

    /**
     Method to set the url of the privacy policy page.

      param url = String denoting url of the privacy policy page.
     */
    public void setPrivacyPolicyPageUrl(string url)
    {
        privacyPolicyPageUrl = url;
    }
}
