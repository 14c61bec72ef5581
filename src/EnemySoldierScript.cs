/*
 * Drives an enemy infantry unit on top of EnemyScript. Spawn entry points reset fire audio and
 * re-enable the head hit area, and each shot squashes the gun model as a recoil cue. Death picks
 * an animation, adds a kill bonus and starts a delayed blood splat. OnStartingFire must run before
 * a shot, because the recoil scale in both the direct and rocket paths is computed from the gun
 * scale captured there. Rocket units launch five seconds after the gun event instead of firing at
 * once.
 */
using UnityEngine;
using System.Collections;

public class EnemySoldierScript : EnemyScript {

    public GameObject[] directionalHitColliders;
	public GameObject gunObject;
	public GameObject BloodSprite;
	private Vector3 baseGunScale;
	public Rigidbody Car;
	public AudioSource fireSound;
	public AudioSource stepsSound;
	public bool IsBonus=true;
	public GameObject HeadArea;
	public bool ParaTropper;
	
    private EnemyRocketScript rocket;
	
    public void playStepSound() {
        Methods.playSound(stepsSound);
    }

    /// <summary>
    /// Both spawn variants restore the head area that playDeathAnimation disables, then hand off to
    /// the base spawn; this variant passes no transform.
    /// </summary>
    public void onSoldierSpawnSAD(EnemyDO pData) {
        fireSound.Stop();
		HeadArea.SetActive(true);
        onSpawn(pData, null);
    }

    public void onSoldierSpawnPAB(EnemyDO pData, Transform et) {
        fireSound.Stop();
		HeadArea.SetActive(true);
        onSpawn(pData, et);
    }

    public override void OnStartingFire() {
		stepsSound.Stop();
		baseGunScale = gunObject.transform.localScale;
		if (animScript != null && !ParaTropper) {
			animScript.playAnim (ANIMSTATES.Infantry.FIRE);
			fireposed = 1;
		}
	}

	public override void OnGunFired(){
        base.OnGunFired();
		if (isRockteers) {
			Invoke("RocketFireInvoker",5);
		} else {
			_SoundManager.Play (SoundManager.SOUND_ENUM.FIRE);
			// Recoil example: with a captured scale of (1,1,1) the gun becomes (0.7,1.3,1).
			gunObject.transform.localScale = new Vector3 (baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);
		}
    }

    private void RocketFireInvoker() {
        // The unit may have died during the five-second delay, and a dead unit launches nothing.
        if (IsAlive) {
            rocket = PoolHandler.Instance.getEnemyRocket(firePosition.position);
            rocket.followFire(Damage);
            gunObject.transform.localScale = new Vector3(baseGunScale.x * 0.7f, baseGunScale.y * 1.3f, baseGunScale.z);
            _SoundManager.Play(SoundManager.SOUND_ENUM.FIRE);
        }
    }

    System.Collections.IEnumerator DelayBloodSplat() {
        yield return new WaitForSeconds(1.5f);
        LeanTween.scale(BloodSprite, Vector3.one, 2f);

    }

    public override void playDeathAnimation() {
		LeanTween.rotateX (gameObject, 0, 0.1f);
		foreach (GameObject ob in directionalHitColliders) {
			ob.SetActive (false);
		}
        StartCoroutine(DelayBloodSplat());
        fireSound.Stop();
        base.playDeathAnimation();
		HeadArea.SetActive(false);
        Constants.killBonus += Methods.getRandomNumber(5, 7);
		// Only soldiers that are neither civilian nor bonus advance the kill counter. The
		// analytics event reports the selected level minus one together with that counter.
		if (!isCivilian && !IsBonus) {
			Constants.kill_count_soldier++;
			Constants.LogGAEvent("Mission" + (Constants.Selected_Level-1) + ":EnemyKilled" + Constants.kill_count_soldier);
		}
		if (animScript != null) {
			animScript.getAnimator.applyRootMotion = true;
			if (ParaTropper && gameObject.GetComponent<ParaGlidingMovement>()!=null) {
				gameObject.GetComponent<ParaGlidingMovement>().OnDeath();
			}
			// When no enemy units remain, the kill plays the flying death. Otherwise the hit flags
			// are checked in order back, front, left, right, and the first true one picks the
			// death direction, defaulting to front.
			if(LMC.g_enemyUnitsRemaining<1){
				animScript.playAnim (ANIMSTATES.Infantry.FLYING_DEATH);
					Invoke ("DisableHeadShot", 0.6f);
					_SoundManager.changePitchFireSound(1f);
					_SoundManager.stopFireSound();
			}
			else{
				if (hitFromBack) {
						animScript.SetDeathType (Constants.isHeadShot, Constants.hitDirection.BACK);
				} else if (hitFromFront) {
						animScript.SetDeathType (Constants.isHeadShot, Constants.hitDirection.FRONT);
				} else if (hitFromLeft) {
						animScript.SetDeathType (Constants.isHeadShot, Constants.hitDirection.LEFT);
				} else if (hitFromRight) {
						animScript.SetDeathType (Constants.isHeadShot, Constants.hitDirection.RIGHT);
				} else {
						animScript.SetDeathType (Constants.isHeadShot, Constants.hitDirection.FRONT);
				}
					Invoke ("DisableHeadShot", 0.5f);
				} 
			}
		
    }
	
	private void stopSound(){
		fireSound.audio.Stop ();
	}
	private void DisableHeadShot(){
		Constants.isHeadShot=false;
	}
}
