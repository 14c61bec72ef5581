/*
 * Once the begin flag is set, starts a coroutine that moves the runner toward a waypoint with its
 * run animation. The runner stops when it gets close to the waypoint or when a kill shot becomes
 * active.
 */
using System.Collections;
using UnityEngine;

public class MarathonRace : MonoBehaviour
{
	private void Start()
	{
		
	}

	private void Update()
	{
		if (Constants.BeginPressed && firsttime)
		{
			StartCoroutine(LerpRoutine());
			firsttime = false;
		}
		if (Constants.KillShotActive)
		{
			MovetoidlePos();
		}
	}

	private IEnumerator LerpRoutine()
	{
		while (isRunning)
		{
			Anim.SetInteger("State", RunState);
			// Within 6 units the stop state is set, but this frame's step still runs before the
			// loop ends.
			if (Vector3.Distance(transform.position, points[currentIndex].position) < 6f)
			{
				StopMovement();
			}
			// The time field is a fixed per-frame distance, so 1 means one unit each frame.
			transform.position = Vector3.MoveTowards(transform.position, points[currentIndex].position, time);
			transform.LookAt(points[currentIndex].position);
			yield return new WaitForEndOfFrame();
		}
	}

	private void StopMovement()
	{
		isRunning = false;
		Anim.SetInteger("State", StopState);
	}

	private void MovetoidlePos()
	{
		// Clearing isRunning ends the coroutine at its next check, so the run state cannot replace
		// the idle state.
		isRunning = false;
		Anim.SetInteger("State", idleState);
	}

	public Transform[] points;

	private int currentIndex;

	private bool isFired;

	public Animator Anim;

	public int StopState;

	public int idleState;

	public int RunState = 1;

	public float time = 1f;

	private bool isRunning = true;

	private bool firsttime = true;
}
