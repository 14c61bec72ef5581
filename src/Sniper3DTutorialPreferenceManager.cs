/*
 * Reads the gameplay tutorial flag from PlayerPrefs; a missing key reads false.
 */
using UnityEngine;

public class Sniper3DTutorialPreferenceManager
{
	const string GAMEPLAY_TUTORIAL = "HasBeenThroughGamePlayTutorial";

	public static bool GetHasBeenThroughGamePlayTutorial()
	{
		return PlayerPrefs.GetInt(GAMEPLAY_TUTORIAL) == 1;
	}
}
