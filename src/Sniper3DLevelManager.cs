using UnityEngine;

/// <summary>
/// The level select: the parent of the level windows.
/// </summary>
public class Sniper3DLevelManager : MonoBehaviour
{
	public Sniper3DLevelInfo LevelInfo;
	public Sniper3DLevelWindow[] LevelWindows;

	void Start()
	{
		foreach (Sniper3DLevelWindow window in LevelWindows)
			window.SetWindow(LevelInfo);
	}

	/// <summary>
	/// Starts Constants.Selected_Level: takes a level's energy, then opens the gameplay scene
	/// through the loading scene. A locked level, or too little energy, starts nothing.
	/// </summary>
	public void OnLevelWindowClicked()
	{
		foreach (Sniper3DLevelWindow window in LevelWindows)
		{
			if (window.LevelID + 1 == Constants.Selected_Level && !window.IsActive)
				return;
		}
		if (!EnergyManager.HasEnoughEnergyToPlay())
		{
			Debug.Log("Not enough energy for level " + Constants.Selected_Level);
			return;
		}
		EnergyManager.UseEnergy();
		SwitchScreenScript.Target = Constants.SceneName.Gameplay;
		Application.LoadLevel(Constants.SceneName.Loading);
	}
}
