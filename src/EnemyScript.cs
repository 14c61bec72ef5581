using UnityEngine;
using System.Collections;

/// <summary>
/// What every enemy does: spawn, fire at the player at intervals, and die.
/// </summary>
public class EnemyScript : MonoBehaviour
{
	private const float FIRE_INTERVAL = 2f;

	public EnemyAnimScript animScript;
	public int fireposed;
	public bool isRockteers;
	public SoundManager _SoundManager;
	public Transform firePosition;
	public float Damage = Constants.WeaponDamage.DEFAULT;
	public bool isCivilian;
	public bool hitFromBack;
	public bool hitFromFront;
	public bool hitFromLeft;
	public bool hitFromRight;
	private bool isAlive = true;

	public bool IsAlive
	{
		get { return isAlive; }
	}

	void Awake()
	{
		if (GameObject.FindGameObjectWithTag("SoundManager") != null)
			_SoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
	}

	public virtual void OnStartingFire()
	{
	}

	/// <summary>
	/// A shot at the player from this enemy, so the player knows the side it came from.
	/// Rocketeers' damage comes by rocket instead.
	/// </summary>
	public virtual void OnGunFired()
	{
		if (!isRockteers)
			Methods.getPlayer().GetComponent<PlayerScript>().setDamage(Damage, gameObject);
	}

	/// <summary>
	/// The enemy is no longer alive, one enemy unit fewer remains and the player's path counts the kill.
	/// </summary>
	public virtual void playDeathAnimation()
	{
		isAlive = false;
		LMC.g_enemyUnitsRemaining--;
		Methods.getPlayer().GetComponent<PlayerMovement>().enemyKilled++;
	}

	public void onSpawn(EnemyDO pData, Transform et)
	{
		Damage = pData.Damage;
		isRockteers = pData.isRockteers;
		isCivilian = pData.isCivilian;
		isAlive = true;
		LMC.g_enemyUnitsRemaining++;
		if (et != null)
			transform.position = et.position;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Counts itself in, takes the fire pose, then shoots every FIRE_INTERVAL seconds while alive and the player lives.
	/// </summary>
	public void StartStaticBehaviour()
	{
		LMC.g_enemyUnitsRemaining++;
		StartCoroutine(fireRoutine());
	}

	IEnumerator fireRoutine()
	{
		PlayerScript player = Methods.getPlayer().GetComponent<PlayerScript>();
		OnStartingFire();
		while (isAlive && !player.isPlayerDead())
		{
			yield return new WaitForSeconds(FIRE_INTERVAL);
			if (isAlive && !player.isPlayerDead())
				OnGunFired();
		}
	}
}
