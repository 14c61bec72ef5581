using UnityEngine;

public class ApproachTrainScript : MonoBehaviour {

	public Vector3 HelicopterPosition;
	public float approachTime;
	public CostantForce TrainForce;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		// Runs on each enable, relative to the parent; easeOutBack overshoots then settles.
		LeanTween.moveLocal (this.gameObject, this.HelicopterPosition, this.approachTime).setEase (LeanTweenType.easeOutBack).onComplete = () => {

		};
	}

	// Update is called once per frame
	void Update () {
	
	}
}
