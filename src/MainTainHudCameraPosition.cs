using UnityEngine;

public class MainTainHudCameraPosition : MonoBehaviour
{
	public MainTainHudCameraPosition()
	{
	}

	private void Start()
	{
		
	}

	private void Update()
	{
		
	}

	private void SetHudCameraPosition()
	{
		// Keeps local x and z, and pins only the height to 5608.
		base.transform.localPosition = new Vector3(base.transform.localPosition.x, 5608f, base.transform.localPosition.z);
	}
}
