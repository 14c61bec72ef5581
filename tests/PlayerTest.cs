/*
 * Exercises the player's damage, death, shield, start-up and path-following behaviour by driving a
 * simulated scene with Host.Step and Host.Run, then checking health, HUD, sound and object state.
 * Each fact builds its player through Player() and reads shared static state such as
 * HealthManager.HealthValue, LMC.gameplayOver and the Constants flags between steps. Handlers
 * added to the static PlayerScript events are removed in finally blocks, so a failing assertion
 * cannot leave a counter attached for later facts.
 */
using UnityEngine;
using Xunit;

public class PlayerTest : GameTest
{
	/// <summary>
	/// Only the position of the returned object matters: it is used as a damage source or a path
	/// point, and in the first fact the sign of x decides which hit flash shows, with 5 giving the
	/// right one and -5 the left one.
	/// </summary>
	static GameObject At(float x, float z)
	{
		GameObject go = new GameObject("At");
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	[Fact]
	public void RocketsHitRecycleFlashBySideAndRestTheHitSound()
	{
		PlayerScript p = Player();
		SoundManager s = Object.FindObjectOfType<SoundManager>();
		RocketScript r = PoolHandler.Instance.getRocket(Vector3.zero);
		// The rocket takes the player from 100 to 70, so the health bar scale is 70 / 100 = 0.7.
		r.fire(30);
		p.gameObject.SendMessage("OnTriggerEnter", r.GetComponent<Collider>());
		Host.Step();
		GameObject left = p.LefthitSprite.gameObject, right = p.RighthitSprite.gameObject;
		Assert.Equal(70, HealthManager.HealthValue, 1);
		Assert.Equal(0.7f, p.hudScript.HealthBar.localScale.x, 2);
		Assert.True(!r.gameObject.activeSelf && s.PlayerHit.isPlaying && left.activeSelf);
		// The hit sound is stopped by hand so the later check that it stays silent shows the
		// second hit did not restart it.
		s.PlayerHit.Stop();
		Host.Run(0.6f);
		// The ship rocket hit and the 10 damage from x = 5 together take health from 70 to 50.
		// They land inside the rest window of the first hit, so the right flash shows but no sound
		// plays.
		ShipRocketScript ship = Add<ShipRocketScript>();
		p.gameObject.SendMessage("OnTriggerEnter", ship.gameObject.AddComponent<Collider>());
		p.setDamage(10, At(5, 0));
		Host.Step();
		Assert.Equal(50, HealthManager.HealthValue, 1);
		Assert.True(!ship.gameObject.activeSelf && right.activeSelf && !left.activeSelf && !s.PlayerHit.isPlaying);
		// After 5 more seconds the rest window has passed, so a hit from x = -5 plays the sound
		// again and lights the left flash.
		Host.Run(5);
		p.setDamage(10, At(-5, 0));
		Host.Step();
		Assert.True(s.PlayerHit.isPlaying && left.activeSelf);
	}

	[Fact]
	public void ZeroHealthIsGameOverUnlessImmortalThenHitsOnlySilence()
	{
		PlayerScript p = Player();
		SoundManager s = Object.FindObjectOfType<SoundManager>();
		int over = 0;
		System.Action a = () => over++;
		PlayerScript.OnGameOver += a;
		try
		{
			// While immortal, 110 damage neither kills the player nor hides the guns nor raises
			// OnGameOver.
			p.immortal = true;
			p.setDamage(100);
			p.setDamage(10);
			Assert.True(!p.isPlayerDead() && p.guns.activeSelf && over == 0);
			p.immortal = false;
			// Health is refilled so that exactly 100 damage brings it to zero.
			HealthManager.FillHealth();
			p.setDamage(100);
			Assert.True(p.isPlayerDead() && LMC.gameplayOver && !p.guns.activeSelf && s.LowHealth.isPlaying);
			// Health is set back to 50 while the player is dead. The next hit leaves it at 50 and
			// only silences the low-health loop and clears is_health_low, with OnGameOver counted
			// once in total.
			HealthManager.SetHealthValues(50);
			p.setDamage(10);
			Assert.True(over == 1 && !s.LowHealth.isPlaying && !HealthManager.is_health_low);
			Assert.Equal(50, HealthManager.HealthValue, 1);
		}
		finally { PlayerScript.OnGameOver -= a; }
	}

	[Fact]
	public void WithoutASoundManagerHitsStillReachTheHudAndEndTheGame()
	{
		PlayerScript p = Player(false);
		// Damage still reaches the HUD here: 100 - 70 = 30 gives a bar scale of 0.3, and the next
		// 50 damage overshoots zero and still counts as death.
		p.setDamage(70);
		Assert.Equal(0.3f, p.hudScript.HealthBar.localScale.x, 2);
		p.setDamage(40);
		p.setDamage(10);
		Assert.True(p.isPlayerDead());
	}

	[Fact]
	public void ShieldBlocksHitsForInvisibilityLevelPlus5SecondsOnce()
	{
		// Level 2 gives a shield lasting 2 + 5 = 7 seconds.
		PlayerPrefs.SetInt("InvisiabilityLevel", 2);
		PlayerScript p = Player();
		int off = 0;
		System.Action a = () => off++;
		PlayerScript.OnShieldDisaled += a;
		try
		{
			p.enableShield();
			Host.Run(3);
			// Enabling the shield again at 3 s does not extend it, so it still ends about 7 s
			// after the first call.
			p.enableShield();
			Host.Run(3.9f);
			// At 6.9 s the shield is still up, so the 50 damage is blocked and health stays at
			// 100.
			p.setDamage(50);
			Assert.True(off == 0 && p.shield.transform.localScale.x == 1);
			Assert.Equal(100, HealthManager.HealthValue, 1);
			// At 7.1 s the shield is gone, so the same hit lands and health drops from 100 to 50.
			// OnShieldDisaled fires once, and the shield's scale reaches 0 within the next 4
			// seconds.
			Host.Run(0.2f);
			p.setDamage(50);
			Assert.Equal(50, HealthManager.HealthValue, 1);
			Host.Run(4);
			Assert.True(off == 1 && p.shield.transform.localScale.x == 0);
		}
		finally { PlayerScript.OnShieldDisaled -= a; }
	}

	[Fact]
	public void StartShowsGunsHudTutorialRadarTimerAndHideStopsFiring()
	{
		PlayerScript p = Player();
		// The guns are hidden first so the later check shows that updatePlayerDetails turns them
		// back on.
		p.guns.SetActive(false);
		p.directStart(new Vector3(1, 2, 3));
		Assert.Equal(3, p.transform.position.z);
		Assert.True(p.controlScript.Gun.activeSelf && p.hudScript.TutorialPanel.activeSelf && p.HUDItems.activeSelf && p.GameItems.activeSelf && p.radar.enabled);
		// The current gun id 3 is copied into controlScript.gunId by updatePlayerDetails.
		Constants.CurrentGun = 3;
		p.updatePlayerDetails();
		Assert.True(p.guns.activeSelf && p.controlScript.isFireEnabled && p.controlScript.gunId == 3);
		Host.Run(1);
		Assert.Equal(1, p.timer.elapsedTime, 1);
		// hideGuns hides the HUD at once but keeps firing enabled until about one second later.
		p.hideGuns();
		Host.Run(0.9f);
		Assert.True(!p.HUDItems.activeSelf && p.controlScript.isFireEnabled);
		Host.Run(0.2f);
		Assert.False(p.controlScript.isFireEnabled);
		p.hudScript.TutorialPanel.SetActive(false);
		// With GameTutorialShown set to 1, directStart leaves the tutorial panel hidden.
		PlayerPrefs.SetInt("GameTutorialShown", 1);
		p.directStart(Vector3.zero);
		Assert.False(p.hudScript.TutorialPanel.activeSelf);
		// GetLast keeps the last n characters and GetIst drops the first n. On "ab" with n = 5,
		// GetLast returns the whole string and GetIst returns an empty one.
		Assert.Equal("ef|cdef|ab|", p.GetLast("abcdef", 2) + "|" + p.GetIst("abcdef", 2) + "|" + p.GetLast("ab", 5) + "|" + p.GetIst("ab", 5));
	}

	[Fact]
	public void PathStepsPerFrameAfterBeginRidesParentGoesOnAtKills()
	{
		PlayerMovement m = Player().GetComponent<PlayerMovement>();
		EnemySoldierScript first = Soldier(), second = Soldier();
		Transform car = new GameObject("Car").transform;
		// There are two path points: z 20, parented to the car at speed 1, and z 60 at speed 2,
		// each with one enemy to kill.
		m.positions = new[] {
			new MovementStruct { Pos = At(0, 20).transform, parent = car, Speed = 1, Enemies_atThatPosion = 1 },
			new MovementStruct { Pos = At(0, 60).transform, Speed = 2, Enemies_atThatPosion = 1 } };
		// Nothing moves until BeginPressed is set.
		Host.Run(1);
		Assert.Equal(0, m.transform.position.z);
		Constants.BeginPressed = true;
		// After 10/30 s the player has covered 9 units toward z 20 and is not yet parented. After
		// one more second it rests on the point as a child of the car.
		Host.Run(10 / 30f);
		Assert.Equal(9, m.transform.position.z, 3);
		Assert.Null(m.transform.parent);
		Host.Run(1);
		Assert.Equal(20, m.transform.position.z, 3);
		Assert.Same(car, m.transform.parent);
		// One kill is not enough to leave the point. After the second kill the player waits about
		// one second and then heads toward z 60.
		first.playDeathAnimation();
		Host.Run(1);
		Assert.Equal(20, m.transform.position.z, 3);
		second.playDeathAnimation();
		Host.Run(0.9f);
		Assert.Equal(20, m.transform.position.z, 3);
		Host.Run(0.2f);
		Assert.InRange(m.transform.position.z, 21, 30);
	}
}
