/*
 * Bobs the object up and down at a steady height units per second while isBobbing is set, rising
 * in the first half of a 0–180 degree phase and falling in the second.
 */
using UnityEngine;

public class BobbingScript : MonoBehaviour {

	public float height;

	[Range(1f, 4f)]
	public float speed;

	float counter;
	float movementSign;
	float prevVal;
	float curVal;

	public bool isBobbing = true;

	void Update () { 

		if(isBobbing)
		{
			// At speed 1 the phase gains 90 degrees a second, so each rise or fall lasts one
			// second.
			counter += speed * 90f * Time.deltaTime;
			counter = Mathf.Repeat (counter, 180f) ;
			
			curVal = Mathf.Sin(counter * Mathf.Deg2Rad);
			movementSign = Mathf.Sign(curVal - prevVal);		
			prevVal = curVal;
			
			transform.Translate (0f, movementSign * height * Time.deltaTime, 0f);
		}
	}

	public void bob(bool flag)
	{
		isBobbing = flag;
	}


	void OnDrawGizmos() {		
		Gizmos.color = Color.red;
		Gizmos.DrawSphere (transform.position, 0.5f);
	}
}
