/*
 * Tests enemy weapons and soldiers against a full-health player built by GameTest.Player. The
 * cannon tests cover helicopter guns that keep firing until stopped or until the player dies,
 * plane guns limited to planeMgShots shots until reset, and endless rotating fire. The soldier
 * tests cover spawning, firing at the player's side, death animations, kill counts, kill bonus,
 * rocketeer timing, and static enemies waiting for Begin. Damage is read back through the rounded
 * health value.
 */
using UnityEngine;
using Xunit;
using G = GenericCannonScript.GunType;
using M = GenericMovementScript.MovementType;

public class EnemyTest : GameTest
{
	/// <summary>
	/// The cannon is built on an inactive object so every field is set before its Awake and
	/// OnEnable run on activation. A non-zero shot count makes it a jet plane; otherwise it is a
	/// helicopter.
	/// </summary>
	static GenericCannonScript Cannon(G gun, int shots = 0)
	{
		GameObject go = Inactive("Cannon");
		GenericCannonScript c = go.AddComponent<GenericCannonScript>();
		c.Muzzle = Inactive("Muzzle");
		c.Gun = gun;
		c.EnemyType = shots > 0 ? GenericCannonScript.PlaneType.JetPlane : GenericCannonScript.PlaneType.Helicopter;
		c.damage = 10;
		c.fireRate = 1;
		c.planeMgShots = shots;
		c.fireSound = go.AddComponent<AudioSource>();
		c.fireTransform = go.transform;
		go.SetActive(true);
		return c;
	}

	/// <summary>
	/// Rounding hides float drift from health regeneration, so hits can be compared as whole
	/// numbers.
	/// </summary>
	static double Health() { return System.Math.Round(HealthManager.HealthValue); }

	[Fact]
	public void HelicopterGunsRepeatUntilStoppedOrThePlayerDies()
	{
		PlayerScript p = Player();
		GenericCannonScript mg = Cannon(G.MachineGun), rk = Cannon(G.Rocket);
		mg.hcFire();
		Assert.True(mg.Muzzle.activeSelf && mg.fireSound.isPlaying);
		Host.Run(1.05f);
		// Two 10-point hits land within 1.05 s at fireRate 1, giving 100 → 80.
		Assert.Equal(80, Health());
		Assert.False(mg.Muzzle.activeSelf);
		mg.stopFire();
		rk.hcFire();
		RocketScript r = Object.FindObjectOfType<RocketScript>();
		// The rocket is delivered to the player through its trigger callback.
		p.gameObject.SendMessage("OnTriggerEnter", r.GetComponent<Collider>());
		Host.Run(1.05f);
		// The rocket object is still active 1.05 s after the hit.
		Assert.True(r.gameObject.activeSelf);
		rk.stopFire();
		// Only the single rocket hit has landed since the gun stopped: 80 → 70.
		Assert.Equal(70, Health());
		mg.damage = 20;
		mg.hcFire();
		Host.Run(4);
		// At 20 damage per hit, 70 health runs out within 4 s.
		Assert.True(p.isPlayerDead());
		mg.fireSound.Stop();
		Host.Run(2);
		// The fire sound is stopped by hand and has not restarted 2 s later, so firing has ended
		// after the death.
		Assert.False(mg.fireSound.isPlaying);
	}

	[Fact]
	public void PlaneGunFiresItsShotsResetRestoresRocketOnceRotateEndless()
	{
		Player();
		GenericCannonScript mg = Cannon(G.MachineGun, 2), rk = Cannon(G.Rocket, 2);
		mg.planeFire(M.PlaneStraight);
		Host.Run(3);
		mg.planeFire(M.PlaneStraight);
		Host.Run(1);
		// Two planeFire calls still land only two hits in total, 100 → 80, because both shots are
		// spent.
		Assert.Equal(80, Health());
		mg.gameObject.SetActive(false);
		mg.gameObject.SetActive(true);
		// The object is cycled off and on before resetCannon, and the next burst lands two more
		// hits: 80 → 60.
		mg.resetCannon();
		mg.planeFire(M.PlaneStraight);
		Host.Run(3);
		Assert.Equal(60, Health());
		rk.planeFire(M.PlaneStraight);
		RocketScript r = Object.FindObjectOfType<RocketScript>();
		r.Recycle();
		Host.Run(2);
		// Two seconds after Recycle, the recycled rocket is still inactive.
		Assert.False(r.gameObject.activeSelf);
		mg.planeFire(M.PlaneRotate);
		Host.Run(3.5f);
		mg.stopFire();
		Host.Run(2);
		// Rotating fire lands four hits (60 → 20) in 3.5 s, more than the two planeMgShots, and
		// none land after stopFire.
		Assert.Equal(20, Health());
	}

	[Fact]
	public void SoldierSpawnsFiresAtPlayerSideDiesWithKillBonusAndBloodGrows()
	{
		PlayerScript p = Player();
		EnemySoldierScript s = Soldier();
		s.IsBonus = false;
		s.gameObject.SetActive(false);
		Transform et = new GameObject("Et").transform;
		// The spawn target sits at x = 5, the player's right, which is why the right-hand hit
		// sprite is expected later.
		et.position = new Vector3(5, 0, 0);
		s.onSoldierSpawnPAB(new EnemyDO { Damage = 10 }, et);
		Assert.True(s.gameObject.activeSelf && s.HeadArea.activeSelf);
		EnemySoldierScript other = Soldier();
		other.onSoldierSpawnSAD(new EnemyDO());
		s.OnStartingFire();
		Animator a = s.animScript.getAnimator;
		Assert.True(s.fireposed == 1 && a.GetInteger("State") == ANIMSTATES.Infantry.FIRE);
		s.OnGunFired();
		// One step lets the shot land: 10 damage, 100 → 90.
		Host.Step();
		Assert.Equal(90, Health());
		Assert.True(p.RighthitSprite.gameObject.activeSelf && s._SoundManager.Fire.isPlaying && s.gunObject.transform.localScale.x == 0.7f);
		Constants.isHeadShot = s.hitFromLeft = true;
		// With the head-shot flag set and the hit coming from the left, the death sets HeadShot to
		// 1 and DeathDirection to LEFT.
		s.playDeathAnimation();
		Assert.True(!s.IsAlive && !s.HeadArea.activeSelf && a.applyRootMotion && LMC.g_enemyUnitsRemaining == 1);
		Assert.True(a.GetInteger("HeadShot") == 1 && a.GetInteger("DeathDirection") == (int)Constants.hitDirection.LEFT);
		other.playDeathAnimation();
		// The last soldier to die gets the flying death state.
		Assert.Equal(ANIMSTATES.Infantry.FLYING_DEATH, other.animScript.getAnimator.GetInteger("State"));
		// Only s had IsBonus cleared, and only one soldier kill is counted, even though two
		// soldiers died.
		Assert.True(Constants.kill_count_soldier == 1 && Logged("LogDesignEvent Mission-1:EnemyKilled1"));
		Assert.InRange(Constants.killBonus, 10, 12);
		Host.Run(4);
		// After 4 s the head-shot flag is cleared, the blood sprite has grown from zero to scale
		// 1, and health is unchanged.
		Assert.True(!Constants.isHeadShot && s.BloodSprite.transform.localScale.x == 1 && Health() == 90);
	}

	[Fact]
	public void OnlyPlainSoldiersCountAllAddBonusLastUnitFliesAndRocketsNeedLife()
	{
		Player();
		EnemySoldierScript bonus = Soldier(), civilian = Soldier(), plain = Soldier();
		civilian.IsBonus = plain.IsBonus = false;
		SoundManager snd = plain._SoundManager;
		bonus.onSoldierSpawnSAD(new EnemyDO());
		civilian.onSoldierSpawnSAD(new EnemyDO { isCivilian = true });
		plain.onSoldierSpawnSAD(new EnemyDO { isRockteers = true, Damage = 15 });
		plain.OnStartingFire();
		plain.OnGunFired();
		// A rocketeer's rocket does not appear within 4.9 s of OnGunFired, but does appear by 5.1
		// s.
		Host.Run(4.9f);
		Assert.Null(Object.FindObjectOfType<EnemyRocketScript>());
		Host.Run(0.2f);
		EnemyRocketScript r = Object.FindObjectOfType<EnemyRocketScript>();
		// The rocket carries the spawn data's damage of 15.
		Assert.Equal(15, r.getDamage());
		r.Recycle();
		plain.OnGunFired();
		snd.Fire.pitch = 2;
		// Pitch and playback are changed here so that the death handling can be seen to restore
		// them.
		snd.Fire.Play();
		bonus.playDeathAnimation();
		civilian.playDeathAnimation();
		plain.playDeathAnimation();
		Host.Run(6);
		// The second shot was fired just before the soldier died, and no rocket appears in the 6 s
		// after.
		Assert.Null(Object.FindObjectOfType<EnemyRocketScript>());
		Assert.Equal(100, Health());
		// Of bonus, civilian and plain, only the plain soldier is counted as a kill.
		Assert.Equal(1, Constants.kill_count_soldier);
		// All three deaths add to the bonus, so the range here is higher than for a single kill.
		Assert.InRange(Constants.killBonus, 15, 18);
		Assert.Equal(ANIMSTATES.Infantry.FLYING_DEATH, plain.animScript.getAnimator.GetInteger("State"));
		// With no hit side set, the bonus soldier dies facing FRONT.
		Assert.Equal((int)Constants.hitDirection.FRONT, bonus.animScript.getAnimator.GetInteger("DeathDirection"));
		Assert.True(snd.Fire.pitch == 1 && !snd.Fire.isPlaying);
	}

	[Fact]
	public void StaticEnemiesStartFiringOnlyOnceBeginIsPressed()
	{
		Player();
		EnemySoldierScript s = Soldier();
		Add<Sniper3DStaticEnemyHandler>().StaticEnemies = new EnemyScript[] { s };
		Host.Run(3);
		// For 3 s the static enemy neither takes its firing pose nor deals damage, because Begin
		// has not been pressed.
		Assert.True(s.fireposed == 0 && Health() == 100);
		Constants.BeginPressed = true;
		Host.Step();
		// One step after Begin is pressed, the enemy takes its firing pose and is counted as
		// remaining.
		Assert.True(s.fireposed == 1 && LMC.g_enemyUnitsRemaining == 1);
		Host.Run(2);
		// One 5-point hit lands within the next 2 s.
		Assert.Equal(95, Health());
	}
}
