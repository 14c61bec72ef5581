/*
 * On Android, attaches the current thread to the JVM and asks TapjoyPlugin to connect with logging
 * turned on; on other platforms Start sends no request. The connect callbacks are hooked up while
 * the component is enabled, and a successful connect reports an action as complete.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomTapJoyScript : MonoBehaviour
{
    static string ENABLE_LOGGING_ANDROID = "enable_logging";

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJNI.AttachCurrentThread();
        }

        Dictionary<string, object> flags = new Dictionary<string, object>();

        if (Application.platform == RuntimePlatform.Android)
        {
            flags.Add(ENABLE_LOGGING_ANDROID, true);
            TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", flags);
        }

    }

    void OnEnable()
    {
        TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
        TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
    }

    void OnDisable()
    {
        // Removing the handlers here stops the static events from calling into a disabled or
        // destroyed component.
        TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
        TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
    }

    public void HandleTapjoyConnectSuccess()
    {
        Debug.Log("C#: HandleTapjoyConnectSuccess");
        TapjoyPlugin.ActionComplete("YOUR_TAPJOY_ACTION_ID");
    }

    public void HandleTapjoyConnectFailed()
    {
        Debug.Log("C#: HandleTapjoyConnectFailed");
    }
}
