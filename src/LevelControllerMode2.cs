/*
 * Inspector flags for train, helicopter and ambience sounds; only ambience starts enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelControllerMode2 : MonoBehaviour
{
	private void Start()
	{
		
	}

	private void Update()
	{
		
	}

	public bool PlayTrainSound;

	public bool PlayHelicopterSound;

	public bool PlayAmbienceSound = true;
}
