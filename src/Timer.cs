/*
 * Counts scaled frame time from startTime, so a pause at timeScale zero adds nothing.
 */
using UnityEngine;

/// <summary>
/// The level's clock.
/// </summary>
public class Timer : MonoBehaviour
{
	public float elapsedTime;
	bool isRunning;

	public void startTime()
	{
		elapsedTime = 0;
		isRunning = true;
	}

	void Update()
	{
		if (isRunning)
			elapsedTime += Time.deltaTime;
	}
}
