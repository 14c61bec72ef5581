/*
 * A rocket's damage, ten by default, and Recycle, which deactivates its object.
 */
using UnityEngine;

public class ShipRocketScript : MonoBehaviour
{
	public float damage = 10f;

	public float getDamage()
	{
		return damage;
	}

	public void Recycle()
	{
		gameObject.SetActive(false);
	}
}
