// Stand-in for the Tapjoy plug-in: a connect request succeeds when both app id and secret key are
// given, else fails; completed actions are logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TapjoyPlugin
{
	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;

	public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, object> flags)
	{
		Debug.Log("TapjoyPlugin: RequestTapjoyConnect " + appId);
		if (!string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(secretKey))
		{
			if (connectCallSucceeded != null)
				connectCallSucceeded();
		}
		else if (connectCallFailed != null)
			connectCallFailed();
	}

	public static void ActionComplete(string actionId)
	{
		Debug.Log("TapjoyPlugin: ActionComplete " + actionId);
	}
}
