// Stand-in for the ad service (PlayHaven content placements): logs each placement shown.
using UnityEngine;

public static class AdManager
{
	public static void ShowPHContent(string placement)
	{
		Debug.Log("AdManager: ShowPHContent " + placement);
	}
}
