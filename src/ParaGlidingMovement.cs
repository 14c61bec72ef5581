using UnityEngine;

public class ParaGlidingMovement : MonoBehaviour
{
	/// <summary>
	/// A dead paraglider no longer steers.
	/// </summary>
	public void OnDeath()
	{
		enabled = false;
	}
}
