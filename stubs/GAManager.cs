// Stand-in for the game's analytics (Game Analytics) manager: logs each design event.
using UnityEngine;

public class GAManager : MonoBehaviour
{
	public void LogDesignEvent(string eventName)
	{
		Debug.Log("GAManager: LogDesignEvent " + eventName);
	}
}
