using System.Collections;
using UnityEngine;

public class MarathonRace : MonoBehaviour
{
	public MarathonRace()
	{
	}

	private void Start()
	{
		
	}

	private void Update()
	{
		if (Constants.BeginPressed && this.firsttime)
		{
			base.StartCoroutine(this.LerpRoutine());
			// Cleared so later frames where BeginPressed stays true start no second coroutine.
			this.firsttime = false;
		}
		if (Constants.KillShotActive)
		{
			this.MovetoidlePos();
		}
	}

	private IEnumerator LerpRoutine()
	{
		while (this.flag)
		{
			this.Anim.SetInteger("State", this.RunState);
			// Within 6 units the loop still moves this frame, then exits.
			if (Vector3.Distance(base.transform.position, this.points[this.currentIndex].position) < 6f)
			{
				this.StopMovement();
			}
			// time is the step per frame in world units, not seconds.
			base.transform.position = Vector3.MoveTowards(base.transform.position, this.points[this.currentIndex].position, this.time);
			base.transform.LookAt(this.points[this.currentIndex].position);
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	private void StopMovement()
	{
		this.flag = false;
		this.Anim.SetInteger("State", this.StopState);
	}

	private void MovetoidlePos()
	{
		this.flag = false;
		this.Anim.SetInteger("State", this.idleState);
	}

	public Transform[] points;

	private int currentIndex;

	private bool isFired;

	public Animator Anim;

	public int StopState;

	public int idleState;

	public int RunState = 1;

	public float time = 1f;

	private bool flag = true;

	private bool firsttime = true;
}
