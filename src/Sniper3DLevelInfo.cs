using UnityEngine;

/// <summary>
/// The levels of a mode, as the level select shows them.
/// </summary>
public class Sniper3DLevelInfo : MonoBehaviour
{
	public Sniper3DLevelData[] _LevelData;
}

[System.Serializable]
public class Sniper3DLevelData
{
	public int CashCost;
	public int EnergyCost;
	public string Message1;
	public string Title;
	public bool IsLocked;
}
