/*
 * Drives one enemy gun that hurts the player either directly or with pooled rockets aimed at the
 * player. hcFire starts a loop that fires every fireRate seconds until the player is dead.
 * planeFire starts the same loop for PlaneRotate movement, and otherwise starts a counted
 * machine-gun burst or fires a single rocket. Every shot flashes the muzzle. stopFire ends the
 * loops by name, so they must be started with the string overload of StartCoroutine.
 */
using System.Collections;
using UnityEngine;

public class GenericCannonScript : MonoBehaviour
{
    public PlaneType EnemyType;
    public GunType Gun;

    public Transform fireTransform;
    public GameObject Muzzle;

    [Range(1, 20)]
    public int damage;

    [Range(.1f, 2)]
    public float fireRate;

    /// <summary>
    /// Shots left in the plane machine-gun burst; planeMgRoutine counts it down and resetCannon
    /// restores it.
    /// </summary>
    public int planeMgShots;
    public AudioSource fireSound;

    private PlayerScript player;
    private int gunId;
    private Vector3 MuzzleScale;
    private int startShots;

    private void Awake()
    {
        player = Methods.getPlayer().GetComponent<PlayerScript>();
        MuzzleScale = Muzzle.transform.localScale;
        // Captures the inspector shot count once so resetCannon can restore it after
        // planeMgRoutine counts it down.
        startShots = planeMgShots;
    }

    public void resetCannon()
    {
        planeMgShots = startShots;
    }

    private void OnEnable()
    {
        GenericMovementScript.OnStartFiring += HandleOnStartFiring;
    }

    private void OnDisable()
    {
        GenericMovementScript.OnStartFiring -= HandleOnStartFiring;
    }

    private void HandleOnStartFiring(GenericMovementScript.MovementType movementType)
    {
    }

    public enum GunType
    {
        MachineGun,
        Rocket
    }

    public enum PlaneType
    {
        Helicopter, JetPlane
    }

    private void animateMuzzle()
    {
        Muzzle.SetActive(true);
        // Restores the saved scale, because the previous flash tween left the muzzle at zero.
        Muzzle.transform.localScale = MuzzleScale;
        LeanTween.scale(Muzzle, Vector3.zero, 0.1f).setOnComplete(onMuzzleComplete);
    }

    private void onMuzzleComplete()
    {
        Muzzle.SetActive(false);
    }

    private IEnumerator hcMgRoutine()
    {
        while (!player.isPlayerDead())
        {
            animateMuzzle();
            Methods.playSound(fireSound);
            // Damage goes straight to the player on each tick, with no projectile or hit test.
            player.setDamage(damage, null);
            yield return new WaitForSeconds(fireRate);
        }
    }

    private IEnumerator hcRocketRoutine()
    {
        while (!player.isPlayerDead())
        {
            animateMuzzle();
            Methods.playSound(fireSound);
            RocketScript rocket = PoolHandler.Instance.getRocket(transform.position);
            rocket.transform.LookAt(player.transform.position);
            rocket.fire(damage);
            yield return new WaitForSeconds(fireRate);
        }
    }

    private void planeRocketRoutine()
    {
        animateMuzzle();
        RocketScript rocket = PoolHandler.Instance.getRocket(fireTransform.position);
        rocket.transform.LookAt(player.transform.position);
        rocket.fire(damage);
        Methods.playSound(fireSound);
    }

    private IEnumerator planeMgRoutine()
    {
        // With planeMgShots = 3 the loop fires three times, about fireRate seconds apart, then
        // ends and leaves the count at 0 until resetCannon runs.
        while (planeMgShots != 0)
        {
            planeMgShots--;
            animateMuzzle();
            Methods.playSound(fireSound);
            player.setDamage(damage, null);
            yield return new WaitForSeconds(fireRate);
        }
    }

    public void hcFire()
    {
        switch (Gun)
        {
            case GunType.MachineGun:
                StartCoroutine("hcMgRoutine");
                break;

            case GunType.Rocket:
                StartCoroutine("hcRocketRoutine");
                break;

            default:
                break;
        }
    }

    public void planeFire(GenericMovementScript.MovementType mType)
    {
        // PlaneRotate uses the helicopter machine-gun loop whatever Gun is set to, so it fires
        // until the player dies rather than a counted burst.
        if (mType == GenericMovementScript.MovementType.PlaneRotate)
        {
            StartCoroutine("hcMgRoutine");
            return;
        }
        switch (Gun)
        {
            case GunType.MachineGun:
                StartCoroutine("planeMgRoutine");
                break;

            case GunType.Rocket:
                planeRocketRoutine();
                break;

            default:
                break;
        }
    }

    public void stopFire()
    {
        // Helicopters can only be running the two hc loops, while planes may be running the
        // counted burst or the PlaneRotate loop. A plane rocket is a single shot, so there is
        // nothing to stop for it.
        if (EnemyType == PlaneType.Helicopter)
        {
            StopCoroutine("hcMgRoutine");
            StopCoroutine("hcRocketRoutine");
        } else
        {
            StopCoroutine("planeMgRoutine");
            StopCoroutine("hcMgRoutine");
        }
    }
}
