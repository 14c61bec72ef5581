using UnityEngine;

/// <summary>
/// The track points a zig-zag train faces in turn.
/// </summary>
public class TrainZigZag : MonoBehaviour
{
	public Transform[] points;
}
