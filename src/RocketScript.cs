using UnityEngine;

public class RocketScript : MonoBehaviour
{
	public float speed = 50f;
	protected float damage;
	protected bool isFired;

	public float getDamage()
	{
		return damage;
	}

	/// <summary>
	/// Back to the pool: an inactive rocket is free for PoolHandler to hand out again.
	/// </summary>
	public void Recycle()
	{
		isFired = false;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Flies forward, the way it faces.
	/// </summary>
	public void fire(int damage)
	{
		this.damage = damage;
		isFired = true;
	}

	protected virtual void Update()
	{
		if (isFired)
			transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self);
	}
}
