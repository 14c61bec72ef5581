using UnityEngine;
using System.Collections;

/// <summary>
/// Shared helpers of the game's scripts: sounds, random numbers, the player and the game's pause.
/// </summary>
public class Methods
{
	public static void playSound(AudioSource source)
	{
		// Inspector sources may be left empty in a level.
		if (source != null)
			source.Play();
	}

	public static void stopSound(AudioSource source)
	{
		if (source != null)
			source.Stop();
	}

	/// <summary>
	/// From min up to but not including max, as Random.Range does for ints.
	/// </summary>
	public static int getRandomNumber(int min, int max)
	{
		return Random.Range(min, max);
	}

	public static GameObject getPlayer()
	{
		return GameObject.FindGameObjectWithTag(Constants.T_PLAYER);
	}

	/// <summary>
	/// The game is paused while time stands still.
	/// </summary>
	public static bool isPaused()
	{
		return Time.timeScale == 0f;
	}

	public static void pauseGame()
	{
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Yield this in a coroutine to wait while the game is paused.
	/// </summary>
	public static Coroutine _sync(MonoBehaviour mono)
	{
		return mono.StartCoroutine(waitWhilePaused());
	}

	static IEnumerator waitWhilePaused()
	{
		while (isPaused())
		{
			yield return null;
		}
	}
}
