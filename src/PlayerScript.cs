/*
 * Handles the first-person player's damage, shield and hit feedback. RocketScript or
 * ShipRocketScript triggers call setDamage, which deducts from the shared HealthManager, refreshes
 * the HUD, flashes a left or right hit sprite chosen from the attacker's side and throttles the
 * hit sound. It triggers game over once health reaches zero unless immortal is set. The shield
 * blocks all damage while enabled and retracts itself after a timed coroutine. Other methods
 * switch guns, HUD and game items on or off around the start and end of play.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using AssemblyCSharp;

public class PlayerScript : MonoBehaviour {

    private const float DEATH_TWEEN_TIME = 1f;
    private const float SHIELD_OFFSET_TIME = 5f;
    private const float SHIELD_TWEEN_TIME = 2f;
    private const float MAX_HEALTH = 100f;

    public Timer timer;
    public HudScript hudScript;
    public bool immortal;
    public GameObject guns;
    public MouseLook controlScript;
    public GameObject shield;
	public GameObject HUDItems;
	public GameObject GameItems;
    public float dirNum;
    public bool isHit;
	public AudioSource completeSound;
	private RocketScript hitBullet;
    private bool isDead;
	public Transform movTransform;
	private Vector3 startLocalPos;
    private float shieldTime = 5f;
    /// <summary>
    /// Update flips the sign of this value every frame, so the player jitters by a millionth of a
    /// unit left and right.
    /// </summary>
    private float offsetForShake = -1f;
	private NavMeshAgent self;
    private bool isShieldEnabled;
	private bool isLefthit = true;
    public tk2dSpriteAnimator BloodSplat;
    public CheckPointGuns[] GunsCheckPoint;
    public tk2dSprite hitSprite;
    public tk2dSprite LefthitSprite;
    public tk2dSprite RighthitSprite;
    private bool isHitSpriteAnimating;
	private float hitTweenTime = 0.5f;
	    public Radar radar;
	private SoundManager _SoundManager;
	
	/// <summary>
	/// Gate for the hit sound: it is cleared after a play and restored by ActivateSoundAfter 2 to 5
	/// seconds later.
	/// </summary>
	private bool PlayPlayerHit=true;
	
    public static event Action OnShieldDisaled;
    public static event Action OnGameOver;
    void Start() {
    // The hit sprites are found by tag, replacing any inspector assignment, and start hidden.
    LefthitSprite = GameObject.FindGameObjectWithTag("LeftHit").GetComponent<tk2dSprite>();
        RighthitSprite = GameObject.FindGameObjectWithTag("RightHit").GetComponent<tk2dSprite>();
        LefthitSprite.gameObject.SetActive(false);
        RighthitSprite.gameObject.SetActive(false);
		if(GameObject.FindGameObjectWithTag("SoundManager")!=null){
		_SoundManager=GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();}
            updateStartingHealth();
		self = GetComponent<NavMeshAgent> ();
        }
    void OnEnable() {
    }

    void OnDisable() {
    }

    void updateStartingHealth() {
        hudScript.updateHealthBar();
    }

    public void onMovementComplete()
    {
    }
		
		void Update(){
			
			offsetForShake *= -1;
            transform.Translate(0.000001f * offsetForShake,0,0);

        }

	public void CalculateEnemyDirection(Transform target) {
        BloodSplat.Play();
        Constants.isGotHit = true;
        
    }

    /// <summary>
    /// Returns only the sign of the up component of fwd × targetDir, so the result is 1, -1 or 0
    /// whatever the distance.
    /// </summary>
    float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp, up);

        if (dir > 0f) {
            return 1f;
        } else if (dir < 0f) {
            return -1f;
        } else {
            return 0f;
        }
    }

    
    void gameoverFunctionality() {
        LefthitSprite.gameObject.SetActive(false);
        RighthitSprite.gameObject.SetActive(false);
        // Once isDead is set, every later setDamage call returns early, stopping the low-health
        // sound instead of deducting health.
        isDead = true;
        LMC.gameplayOver = true;
        guns.SetActive(false);

        if (OnGameOver != null)
            OnGameOver();

    }
	
	void loadLoadingScene()
    {
        Application.LoadLevel("LoadingScene");
    }
	 /// <summary>
	 /// Colliders are checked for RocketScript first, then ShipRocketScript, and a collider with
	 /// neither is ignored. A matched projectile is recycled after its damage is applied.
	 /// </summary>
	 void OnTriggerEnter(Collider collider)  {
        hitBullet = collider.GetComponent<RocketScript>();
        if (hitBullet != null) {
            setDamage(hitBullet.getDamage());
            hitBullet.Recycle();
        } else {
            ShipRocketScript shipBullethit = collider.GetComponent<ShipRocketScript>();
            if (shipBullethit != null) {
                setDamage(shipBullethit.getDamage());
                shipBullethit.Recycle();
            }
        }
    }
	
    public void setDamage(float pDamage, GameObject enemypos=null) {
        if (isDead){
			if(_SoundManager!=null)
				_SoundManager.StopLowHealthSound();
			HealthManager.is_health_low=false;
			return;	
		}
        // While the shield is up nothing happens: no damage, no sound and no hit effect.
        if (!isShieldEnabled)
        {
            if (enemypos != null)
        {
            // Example: facing (0,0,1) with the enemy offset (1,0,0), the cross product is (0,1,0),
            // y is positive and the right-hand sprite is used. Without enemypos the previous side
            // is kept.
            Vector3 perp = Vector3.Cross(controlScript.gameObject.transform.forward, enemypos.transform.position - this.transform.position);
            float dir = perp.y; // Dot(perp, up)
              if (dir > 0.0)
              {
                  isLefthit = false;
              }
              else
              {
                  isLefthit = true;
              }
        }
        HealthManager.DeductHealth(pDamage);
		
		if(PlayPlayerHit){
            if(_SoundManager!=null)
                _SoundManager.Play(SoundManager.SOUND_ENUM.PLAYER_HIT);
			PlayPlayerHit=false;
			Invoke("ActivateSoundAfter",UnityEngine.Random.Range(2f,5f));
		}
		
        hudScript.updateHealthBar();
        // Scheduled with zero delay; animateHitEffect ignores it while a flash is still showing.
        Invoke("animateHitEffect", 0);
        if (HealthManager.HealthValue <= 0 && !immortal) {
            gameoverFunctionality();
        }
       }
    }
	
	private void ActivateSoundAfter(){
		PlayPlayerHit=true;
	}
	
    public bool isPlayerDead() {
        return isDead;
    }


    public void moveplayer(Transform moveTransForm, EnemySpawnManager spawn)
    {
    }
	
	
	public void directStart(Vector3 pos)
	{
        transform.position = pos;
        controlScript.showGuns();
		Methods.stopSound(completeSound);
		if(!PreferenceManager.getGameTutorialShowin())
		{
			Debug.Log("Show tutorial");
            hudScript.TutorialPanel.SetActive(true);

		}
       
        HUDItems.SetActive(true);
		 GameItems.SetActive(true);
		radar.enabled = true;
    }
	
	void moveToNewPosition()  {
        controlScript.showGuns();
		Methods.stopSound(completeSound);

        if (!PreferenceManager.getGameTutorialShowin())
        {
            Debug.Log("Show tutorial");
            hudScript.TutorialPanel.SetActive(true);

        }
        HUDItems.SetActive(true);
		 GameItems.SetActive(true);

    }

    /// <summary>
    /// Returns the last tail_length characters, so ("abcdef", 2) gives "ef". The whole string is
    /// returned when tail_length covers it.
    /// </summary>
    public string GetLast(string source, int tail_length) {
        if (tail_length >= source.Length)
            return source;
        return source.Substring(source.Length - tail_length);
    }

    /// <summary>
    /// Drops the first head_length characters, so ("abcdef", 2) gives "cdef". Returns empty once
    /// head_length reaches the length.
    /// </summary>
    public string GetIst(string source, int head_length) {
        if (head_length >= source.Length)
            return string.Empty;
        return source.Substring(head_length);
    }
    public void updatePlayerDetails() {
        updateStartingHealth();
        controlScript.updateGunAndRate();
        showGuns();
    }

    /// <summary>
    /// The HUD hides immediately, while firing is disabled one second later through dFire.
    /// </summary>
    public void hideGuns() {
        HUDItems.SetActive(false);
		Invoke("dFire",1);
    }
	
	void dFire()  {
        controlScript.disableFireControl();
    }

    public void showGuns() {
		guns.SetActive (true);
		onShowGunComplete ();
    }

    /// <summary>
    /// Besides restoring HUD and game items, this enables firing and starts the level timer.
    /// </summary>
    public void onShowGunComplete() {
        hudScript.updateHUD();
        hudScript.disableEnableHudCamera();
        HUDItems.SetActive(true);
		GameItems.SetActive(true);
        controlScript.enableFireControl();
        print("Gun show complete");
        timer.startTime();

    }

    public void enableShield() {
        // Repeated calls while shielded are ignored, so the shield timer is not restarted.
        if (!isShieldEnabled) {
            isShieldEnabled = true;
            LeanTween.scale(shield, Vector3.one, SHIELD_TWEEN_TIME);
            // Both coroutines are started by name so that disableShield can stop spinShield by the
            // same name.
            StartCoroutine("disableShield");
            StartCoroutine("spinShield");
        }
    }

    IEnumerator spinShield() {
        while (true) {
            yield return new WaitForEndOfFrame();
            // Turns the shield about 10 degrees per second around its y axis.
            shield.transform.Rotate(0, 10 * Time.deltaTime, 0);
            yield return Methods._sync(this);
        }
    }

    IEnumerator disableShield() {
        // The duration is the invisibility level plus five seconds; for example, level 3 keeps the
        // shield up for 8 seconds before the two-second shrink.
        yield return new WaitForSeconds(PreferenceManager.getInvisiabilityLevel() + SHIELD_OFFSET_TIME);
        isShieldEnabled = false;
        LeanTween.scale(shield, Vector3.zero, SHIELD_TWEEN_TIME);
        StopCoroutine("spinShield");
        if (OnShieldDisaled != null)
            OnShieldDisaled();
    }

    public void setHealth(float pValue) {
    }

    public float getHealth() {
        return HealthManager.HealthValue;
    }



    void animateHitEffect() {
        if (!isHitSpriteAnimating) {
            onHitStart();
        }
    }

    void onHitStart() {
		
        isHitSpriteAnimating = true;
		// Only the side chosen in setDamage is shown. hitEffectRoutine hides both sprites after
		// hitTweenTime (0.5 s) and clears the busy flag.
		if(isLefthit){
        LefthitSprite.gameObject.SetActive(true);}
		else{	RighthitSprite.gameObject.SetActive(true);}
        StartCoroutine("hitEffectRoutine");
    }

    IEnumerator hitEffectRoutine() {
        yield return new WaitForSeconds(hitTweenTime);
        LefthitSprite.gameObject.SetActive(false);
        RighthitSprite.gameObject.SetActive(false);
        isHitSpriteAnimating = false;
    }

    public void seeAtEnemy()
    {
    }

    void onSeeAtEnemyEnd() {
        // Returns the view to its reset rotation and allows movement again.
        controlScript.resetRotations();
        controlScript.isMovementDisabled = false;
    }



}
