/*
 * Checks SoundManager's play, loop and stop calls, and the scene scripts that drive those sounds.
 * It then covers a marathon runner, a paragliding level end, chase mode, the HUD camera, and small
 * motion and fade scripts. Each fact adds components, advances time with Host.Step or Host.Run,
 * and asserts on positions, animator states, sprite colours and active flags.
 */
using UnityEngine;
using Xunit;

public class SceneScriptsTest : GameTest
{
	[Fact]
	public void SoundsPlayLoopAndStopAndSceneScriptsStopOrPlayThem()
	{
		SoundManager s = Sounds();
		s.Play(SoundManager.SOUND_ENUM.DIE);
		s.Play(SoundManager.SOUND_ENUM.FIRE);
		s.Play(SoundManager.SOUND_ENUM.PLAYER_HIT);
		// PlaySound(true) starts the looping heli and train sources, which the foreach below
		// checks together with the ambience, heartbeat and low-health loops.
		s.PlaySound(true);
		s.PlayAmbienceSound();
		s.PlayHeartSound();
		s.PlayLowHealthSound();
		s.changePitchFireSound(1.5f);
		Assert.True(s.Die.isPlaying && s.Fire.isPlaying && s.PlayerHit.isPlaying && s.Fire.pitch == 1.5f);
		foreach (AudioSource a in new[] { s.Heli, s.Train, s.Ambience, s.HeartBeat, s.LowHealth })
			Assert.True(a.isPlaying && a.loop);
		// These three stop calls leave the train playing. PlaySound(false) is what stops it.
		s.StopLowHealthSound();
		s.stopFireSound();
		s.StopHeliSound();
		Assert.True(s.Train.isPlaying && !s.Heli.isPlaying && !s.Fire.isPlaying && !s.HeartBeat.isPlaying && !s.LowHealth.isPlaying);
		s.PlaySound(false);
		Assert.False(s.Train.isPlaying);
		s.PlayTrainSound();
		s.PlayHeartSound();
		AudioSource music = Add<AudioSource>("GameState");
		Add<StopAudio>();
		// Adding PlayHeliSound starts the heli sound. The animation-start message then plays the
		// music source, keeps the train, and stops heli, heartbeat and ambience.
		PlayHeliSound heli = Add<PlayHeliSound>();
		Assert.True(s.Heli.isPlaying);
		heli.gameObject.SendMessage("OnAnimation_start");
		Host.Step();
		Assert.True(music.isPlaying && s.Train.isPlaying && !s.Heli.isPlaying && !s.HeartBeat.isPlaying && !s.Ambience.isPlaying);
		// The SoundManager must survive a level load.
		Application.LoadLevel("Next");
		Assert.True(s != null);
	}

	static MarathonRace Runner(Transform goal)
	{
		MarathonRace m = Add<MarathonRace>();
		// The runner has one goal point, with StopState 2 and idleState 3 written to the
		// animator's State parameter.
		m.points = new[] { goal };
		m.Anim = m.gameObject.AddComponent<Animator>();
		m.StopState = 2;
		m.idleState = 3;
		return m;
	}

	[Fact]
	public void MarathonRunnerRunsAfterBeginStopsWithin6AndIdlesInKillShot()
	{
		Transform goal = new GameObject("Goal").transform;
		goal.position = new Vector3(0, 0, 20);
		MarathonRace m = Runner(goal);
		Host.Run(1);
		Constants.BeginPressed = true;
		// The runner holds still until BeginPressed is set. One step later it has moved 1 unit
		// with State 1.
		Host.Step();
		Assert.True(m.transform.position.z == 1 && m.Anim.GetInteger("State") == 1);
		// After one second it sits at z 16, within 6 units of the goal at 20, and has switched to
		// StopState 2.
		Host.Run(1);
		Assert.True(m.transform.position.z == 16 && m.Anim.GetInteger("State") == 2);
		MarathonRace n = Runner(goal);
		Host.Step();
		// A runner that sees KillShotActive for a single step freezes at z 1 in idleState 3, even
		// after the flag is cleared.
		Constants.KillShotActive = true;
		Host.Step();
		Constants.KillShotActive = false;
		Host.Run(1);
		Assert.True(n.transform.position.z == 1 && n.Anim.GetInteger("State") == 3);
	}

	[Fact]
	public void EnemyReachingParaglidingEndLosesLevelWithExplosionThenColliderOff()
	{
		PlayerScript p = Player();
		Add<Sniper3DEnemyHandler>();
		ParaGlidingLevelEnd end = Add<ParaGlidingLevelEnd>();
		Collider c = end.gameObject.AddComponent<Collider>();
		end.Explosion = new GameObject("Boom");
		end.Explosion.tag = "Boom";
		Collider enemy = new GameObject("Enemy").AddComponent<Collider>();
		// An untagged collider entering the level end is ignored.
		end.gameObject.SendMessage("OnTriggerEnter", enemy);
		Assert.False(p.isPlayerDead());
		enemy.gameObject.tag = "enemy";
		enemy.transform.position = new Vector3(1, 2, 3);
		end.gameObject.SendMessage("OnTriggerEnter", enemy);
		// The template is destroyed so the tag lookup finds the spawned copy, raised to y 2.5 from
		// the enemy's y of 2.
		Object.Destroy(end.Explosion);
		Assert.Equal(2.5f, GameObject.FindGameObjectWithTag("Boom").transform.position.y);
		Assert.True(p.isPlayerDead() && LMC.gameplayOver);
		// The trigger collider stays on for about 0.4 s after the loss and is off by 0.6 s.
		Host.Run(0.4f);
		Assert.True(c.enabled);
		Host.Run(0.2f);
		Assert.False(c.enabled);
	}

	[Fact]
	public void ChaseModeHudCameraApproachBobSpinAndFadeIn()
	{
		TriggerFlying t = Add<TriggerFlying>();
		t.ChasingCopter = Inactive("C");
		t.EnemyCopter = Inactive("E");
		t.HUD = Inactive("H");
		t.BossCopter = new GameObject("BC");
		t.Boss = new GameObject("B");
		// Chase mode hides the trigger, boss copter and boss, and shows the HUD, the enemy copter
		// and the chasing copter.
		t.gameObject.SendMessage("setChaseModeActive");
		Assert.True(!t.gameObject.activeSelf && !t.BossCopter.activeSelf && !t.Boss.activeSelf && t.HUD.activeSelf && t.EnemyCopter.activeSelf && t.ChasingCopter.activeSelf);
		MainTainHudCameraPosition cam = Add<MainTainHudCameraPosition>();
		cam.transform.localPosition = new Vector3(1, 2, 3);
		// Only y changes, to 5608, and x and z are kept.
		cam.gameObject.SendMessage("SetHudCameraPosition");
		Assert.Equal("(1.0, 5608.0, 3.0)", cam.transform.localPosition.ToString());
		GameObject heli = Inactive("Heli");
		ApproachTrainScript ap = heli.AddComponent<ApproachTrainScript>();
		ap.HelicopterPosition = new Vector3(0, 10, 0);
		ap.approachTime = 1;
		// Once active, the helicopter descends toward y 10 over approachTime: it is still above
		// 10.5 at 0.5 s and exactly at 10 at 1 s.
		heli.SetActive(true);
		BobbingScript bob = Add<BobbingScript>();
		bob.height = 3;
		bob.speed = 1;
		bullet_rotate spin = Add<bullet_rotate>();
		GameObject g = new GameObject("Sprite");
		tk2dSprite sprite = g.AddComponent<tk2dSprite>();
		g.AddComponent<FadeInSprite>();
		Host.Run(0.2f);
		// After 0.2 s the alpha is 0.4 and the spin is 50 degrees, which is 2 alpha and 250
		// degrees per second.
		Assert.Equal(0.4f, sprite.color.a, 3);
		Assert.Equal(50, spin.transform.localEulerAngles.y, 2);
		Host.Run(0.3f);
		Assert.True(heli.transform.localPosition.y > 10.5f);
		// At 1 s the alpha is about 1 and the bob is at its height of 3. One second later it is
		// back at 0.
		Host.Run(0.5f);
		Assert.InRange(sprite.color.a, 1, 1.07f);
		Assert.Equal(10, heli.transform.localPosition.y);
		Assert.Equal(3, bob.transform.position.y, 2);
		Host.Run(1);
		Assert.Equal(0, bob.transform.position.y, 2);
	}
}
