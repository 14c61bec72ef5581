/*
 * Two movement kinds, and a static event whose handlers receive one.
 */
using UnityEngine;
using System;

public class GenericMovementScript : MonoBehaviour
{
	public enum MovementType
	{
		PlaneRotate,
		PlaneStraight
	}

	public static event Action<MovementType> OnStartFiring;
}
