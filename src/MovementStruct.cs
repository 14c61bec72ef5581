using UnityEngine;

/// <summary>
/// A waypoint of the player's path: where to go, the parent to ride with there, the step per
/// frame, and the kills that clear it.
/// </summary>
[System.Serializable]
public class MovementStruct
{
	public Transform Pos;
	public Transform parent;
	public float Speed;
	public int Enemies_atThatPosion;
}
