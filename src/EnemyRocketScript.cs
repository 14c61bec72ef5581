using UnityEngine;

public class EnemyRocketScript : RocketScript
{
	Transform target;

	/// <summary>
	/// Flies at the player, turning toward it every frame.
	/// </summary>
	public void followFire(float damage)
	{
		this.damage = damage;
		target = Methods.getPlayer().transform;
		isFired = true;
	}

	protected override void Update()
	{
		if (isFired && target != null)
			transform.LookAt(target);
		base.Update();
	}
}
