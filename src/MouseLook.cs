using UnityEngine;

/// <summary>
/// The player's aim: the gun it shows and whether it may fire or turn.
/// </summary>
public class MouseLook : MonoBehaviour
{
	public GameObject Gun;
	public bool isMovementDisabled;
	public bool isFireEnabled;
	public int gunId;
	public string gunRate;

	public void showGuns()
	{
		Gun.SetActive(true);
	}

	/// <summary>
	/// Takes the selected gun and its rate of fire.
	/// </summary>
	public void updateGunAndRate()
	{
		gunId = Constants.CurrentGun;
		gunRate = Constants.currentSelectedGunRate;
	}

	public void disableFireControl()
	{
		isFireEnabled = false;
	}

	public void enableFireControl()
	{
		isFireEnabled = true;
	}

	public void resetRotations()
	{
		transform.localEulerAngles = Vector3.zero;
	}
}
