using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the game keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and the game's flags as a fresh launch has them; the
/// test does only the host's part: lay out objects, send messages, release keys, step time.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		Constants.reset();
		Constants.BeginPressed = Constants.KillShotActive = Constants.DontPause = Constants.isPlayerMoving = false;
		Constants.IsTrainNeedToStart = Constants.isHeadShot = false;
		Constants.Current_Scene = Constants.Android_Scene.SPLASH;
		Constants.CurrentMode = Constants.ModeType.Mode1;
		Constants.CachedServerData_GangBO = null;
		Constants.CachedServerData_Weapons = null;
		Constants.EventFlowString = Constants.EventFlowString2 = string.Empty;
		Constants.InApp_PriceList.Clear();
		HealthManager.is_health_low = false;
		InAppHandler.areAdsDisabled = false;
		LMC.g_enemyUnitsRemaining = 0;
		Constants.Selected_Level = 0;
	}

	public void Dispose()
	{
		Host.Reset();
	}

	protected static T Add<T>(string tag = "Untagged") where T : Component, new()
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.tag = tag;
		return go.AddComponent<T>();
	}

	protected static bool Logged(string text)
	{
		return Host.log.Any(line => line.Contains(text));
	}

	protected static int LogCount(string text)
	{
		return Host.log.Count(line => line.Contains(text));
	}

	/// <summary>
	/// The SoundManager, tagged as the scripts look it up, with an AudioSource in each slot.
	/// </summary>
	protected static SoundManager Sounds()
	{
		SoundManager sounds = Add<SoundManager>("SoundManager");
		foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			field.SetValue(sounds, sounds.gameObject.AddComponent<AudioSource>());
		return sounds;
	}

	/// <summary>
	/// A gameplay scene's player at full health: HUD, aim, hit sprites, sounds and the health
	/// manager, after their Start has run; sounds false leaves the SoundManager out.
	/// </summary>
	protected static PlayerScript Player(bool sounds = true)
	{
		if (sounds)
			Sounds();
		Add<HealthManager>();
		Add<tk2dSprite>("LeftHit");
		Add<tk2dSprite>("RightHit");
		HudScript hud = Add<HudScript>(Constants.T_HUD);
		hud.HealthBar = new GameObject("HealthBar").transform;
		hud.HudCamera = new GameObject("HudCamera");
		hud.TutorialPanel = Inactive("TutorialPanel");
		hud.PauseScreen = Inactive("PauseScreen");
		PlayerScript player = Add<PlayerScript>(Constants.T_PLAYER);
		player.hudScript = hud;
		player.controlScript = player.gameObject.AddComponent<MouseLook>();
		player.controlScript.Gun = Inactive("Gun");
		player.timer = player.gameObject.AddComponent<Timer>();
		player.radar = player.gameObject.AddComponent<Radar>();
		player.radar.enabled = false;
		player.BloodSplat = player.gameObject.AddComponent<tk2dSpriteAnimator>();
		player.guns = new GameObject("Guns");
		player.shield = new GameObject("Shield");
		player.HUDItems = Inactive("HUDItems");
		player.GameItems = Inactive("GameItems");
		player.gameObject.AddComponent<PlayerMovement>().positions = new MovementStruct[0];
		Host.Step();
		HealthManager.FillHealth();
		return player;
	}

	protected static EnemySoldierScript Soldier()
	{
		EnemySoldierScript s = Add<EnemySoldierScript>("enemy");
		s.gunObject = new GameObject("Gun");
		s.BloodSprite = new GameObject("Blood");
		s.BloodSprite.transform.localScale = Vector3.zero;
		s.fireSound = s.gameObject.AddComponent<AudioSource>();
		s.stepsSound = s.gameObject.AddComponent<AudioSource>();
		s.HeadArea = Inactive("Head");
		s.directionalHitColliders = new GameObject[0];
		s.gameObject.AddComponent<Animator>();
		s.animScript = s.gameObject.AddComponent<EnemyAnimScript>();
		s.firePosition = s.transform;
		return s;
	}

	protected static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}
}
