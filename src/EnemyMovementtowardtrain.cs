using UnityEngine;

/// <summary>
/// While enabled, moves its enemy to the train.
/// </summary>
public class EnemyMovementtowardtrain : MonoBehaviour
{
	public Transform Train;
	public float Speed = 10f;

	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, Train.position, Speed * Time.deltaTime);
	}
}
