using UnityEngine;

public class HudScript : MonoBehaviour
{
	public GameObject TutorialPanel;
	public GameObject PauseScreen;
	public GameObject HudCamera;
	public Transform HealthBar;

	/// <summary>
	/// The bar's x scale is the health fraction, so full health shows the whole bar.
	/// </summary>
	public void updateHealthBar()
	{
		Vector3 scale = HealthBar.localScale;
		scale.x = HealthManager.HealthPercentage;
		HealthBar.localScale = scale;
	}

	public void updateHUD()
	{
		updateHealthBar();
	}

	/// <summary>
	/// Switches the HUD camera off and on again so it shows the HUD as it is now.
	/// </summary>
	public void disableEnableHudCamera()
	{
		HudCamera.SetActive(false);
		HudCamera.SetActive(true);
	}

	public void onBackPause()
	{
		PauseScreen.SetActive(true);
	}
}
