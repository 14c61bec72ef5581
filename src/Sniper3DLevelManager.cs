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
	/// through the loading scene. Without enough energy nothing starts.
	/// </summary>
	public void OnLevelWindowClicked()
	{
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
