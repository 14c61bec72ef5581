using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out rockets: a free (inactive) pooled one at that place, or a new one.
/// </summary>
public class PoolHandler : SingeltonBase<PoolHandler>
{
	readonly List<RocketScript> rockets = new List<RocketScript>();

	public RocketScript getRocket(Vector3 position)
	{
		return getFree<RocketScript>(position);
	}

	public EnemyRocketScript getEnemyRocket(Vector3 position)
	{
		return getFree<EnemyRocketScript>(position);
	}

	T getFree<T>(Vector3 position) where T : RocketScript, new()
	{
		T rocket = (T)rockets.Find(r => r != null && r.GetType() == typeof(T) && !r.gameObject.activeSelf);
		if (rocket == null)
		{
			GameObject go = new GameObject(typeof(T).Name);
			go.AddComponent<Collider>();
			rocket = go.AddComponent<T>();
			rockets.Add(rocket);
		}
		rocket.transform.position = position;
		rocket.gameObject.SetActive(true);
		return rocket;
	}
}
