/*
 * Holds an ignoreInput flag that SetIgnoreInput overwrites with the given value.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public bool ignoreInput;

	public void SetIgnoreInput(bool flag)
	{
		ignoreInput = flag;
	}
}
