// Stand-in for the Google Play Games plug-in: Activate makes it the active social platform (logged).
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void Activate()
		{
			Debug.Log("PlayGamesPlatform: Activate (Play Games is the active social platform)");
		}
	}
}
