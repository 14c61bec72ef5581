/*
 * Fills one level-selection tile from the level-data entry at LevelID, copying its costs, message
 * and title into two parallel sets of text meshes. It then picks which window object is visible. A
 * locked level shows only the inactive window. An unlocked level shows the selected window if it
 * is the current unlocked level, and the active window otherwise. A click stores the level number
 * and notifies the parent manager.
 */
using UnityEngine;

public class Sniper3DLevelWindow: MonoBehaviour {
	
	public TextMesh Cash1;
	public TextMesh Energy1;
	public TextMesh LevelMessage1;
	public TextMesh Title1;
	
	public Transform ActiveWindow;
	public Transform SelectedWindow;
	
	public TextMesh Cash2;
	public TextMesh Energy2;
	public TextMesh LevelMessage2;
	public TextMesh Title2;
	public TextMesh Title3;
	
	public Transform InActiveWindow;
	
	private int CurentUnlockedLevel;
	
	public int LevelID;
	public bool IsActive;
	
	public Constants.ModeType ModeType;

	void Start ()
	{
	}

	void Update ()
	{
	}
	
	public void SetWindow(Sniper3DLevelInfo levelInfo)
	{
		// Mode2 adds one and Mode1 does not, so with a count of 3 the highlighted tile is LevelID
		// 2 in Mode1 but LevelID 3 in Mode2.
		if(ModeType == Constants.ModeType.Mode1) CurentUnlockedLevel = PreferenceManager.NumberOfMode1Levels;
		else CurentUnlockedLevel = PreferenceManager.NumberOfMode2Levels + 1; 
		
		Cash1.text = Cash2.text = levelInfo._LevelData[LevelID].CashCost.ToString();
		
		Energy1.text = Energy2.text = levelInfo._LevelData[LevelID].EnergyCost.ToString();
		
		LevelMessage2.text = LevelMessage1.text = Constants.ResolveTextSize(levelInfo._LevelData[LevelID].Message1, 4);
		
		Title2.text = Title1.text = Title3.text = levelInfo._LevelData[LevelID].Title;
		
		if(levelInfo._LevelData[LevelID].IsLocked)
		{
			ActiveWindow.gameObject.SetActive(false);
			SelectedWindow.gameObject.SetActive(false);
			InActiveWindow.gameObject.SetActive(true);	
			IsActive = false;
		}
		else
		{
			// LevelID is zero-based, so it is shifted by one to match the unlocked-level number.
			if(((LevelID + 1) == CurentUnlockedLevel)) SelectedWindow.gameObject.SetActive(true);
			else ActiveWindow.gameObject.SetActive(true);
			
			InActiveWindow.gameObject.SetActive(false);	
			IsActive = true;
		}
		
	}
	void OnLevelWindowClicked()
	{
		// The stored level is one-based, so LevelID 0 becomes level 1.
		Constants.Selected_Level = (LevelID + 1);
		gameObject.GetComponentInParent<Sniper3DLevelManager>().OnLevelWindowClicked();
	}
}
