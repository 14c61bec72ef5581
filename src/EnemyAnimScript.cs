using UnityEngine;

/// <summary>
/// Drives an enemy's Animator: its state, and which death it plays.
/// </summary>
public class EnemyAnimScript : MonoBehaviour
{
	public Animator getAnimator
	{
		get { return GetComponent<Animator>(); }
	}

	public void playAnim(int state)
	{
		getAnimator.SetInteger("State", state);
	}

	public void SetDeathType(bool headShot, Constants.hitDirection direction)
	{
		getAnimator.SetInteger("HeadShot", headShot ? 1 : 0);
		getAnimator.SetInteger("DeathDirection", (int)direction);
	}
}
