/*
 * Pins the object's local height at 5608 while keeping its local x and z.
 */
using UnityEngine;

public class MainTainHudCameraPosition : MonoBehaviour
{
	private void Start()
	{
		
	}

	private void Update()
	{
		
	}

	private void SetHudCameraPosition()
	{
		transform.localPosition = new Vector3(transform.localPosition.x, 5608f, transform.localPosition.z);
	}
}
