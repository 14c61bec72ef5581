// The start: what Unity does with the game's scenes, and no more. It lays out the splash scene and
// one gameplay scene, runs their frames, delivers a hit as the physics would, and quits.
using UnityEngine;

// The splash scene: the game's managers, tagged as the scripts look them up.
Add<GameState>();
EnergyManager energy = Add<EnergyManager>();
Add<HealthManager>();
SoundManager sounds = Add<SoundManager>("SoundManager");
foreach (var field in typeof(SoundManager).GetFields())
{
	// The inspector's AudioSource slots.
	if (field.FieldType == typeof(AudioSource))
		field.SetValue(sounds, sounds.gameObject.AddComponent<AudioSource>());
}
Add<FuelPushServiceHandler>("FuelServiceManager");
Add<InAppHandler>();
Add<CustomTapJoyScript>();
while (Application.loadedLevelName != Constants.SceneName.Loading)
	Host.Step();

// One gameplay scene.
Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
Add<tk2dSprite>("LeftHit");
Add<tk2dSprite>("RightHit");
HudScript hud = Add<HudScript>(Constants.T_HUD);
hud.HealthBar = new GameObject("HealthBar").transform;
hud.HudCamera = new GameObject("HudCamera");
hud.TutorialPanel = Inactive("TutorialPanel");
hud.PauseScreen = Inactive("PauseScreen");

TrainMovement train = Add<TrainMovement>();
train.SelectedDirection = TrainMovement.Direction.Forward;
Vector3 trainStart = train.transform.position;

PlayerScript player = Add<PlayerScript>(Constants.T_PLAYER);
GameObject body = player.gameObject;
player.hudScript = hud;
player.controlScript = body.AddComponent<MouseLook>();
player.controlScript.Gun = new GameObject("Gun");
player.timer = body.AddComponent<Timer>();
player.radar = body.AddComponent<Radar>();
player.BloodSplat = body.AddComponent<tk2dSpriteAnimator>();
player.guns = new GameObject("Guns");
body.AddComponent<PlayerMovement>().positions = new[] { new MovementStruct { Pos = train.transform, parent = train.transform, Speed = 1f } };

EnemySoldierScript soldier = Add<EnemySoldierScript>(Constants.T_ENEMY);
soldier.transform.position = new Vector3(20f, 0f, 60f);
soldier.gunObject = new GameObject("SoldierGun");
soldier.stepsSound = soldier.gameObject.AddComponent<AudioSource>();
soldier.fireSound = soldier.gameObject.AddComponent<AudioSource>();
Add<Sniper3DStaticEnemyHandler>().StaticEnemies = new EnemyScript[] { soldier };

// The cannon's Awake reads its Muzzle, so the inspector fields are in place before the object wakes.
GameObject helicopter = Inactive("Helicopter");
helicopter.transform.position = new Vector3(-40f, 30f, 80f);
GenericCannonScript cannon = helicopter.AddComponent<GenericCannonScript>();
cannon.Gun = GenericCannonScript.GunType.Rocket;
cannon.damage = 10;
cannon.fireRate = 1f;
cannon.Muzzle = new GameObject("Muzzle");
cannon.fireSound = helicopter.AddComponent<AudioSource>();
helicopter.SetActive(true);
Add<PoolHandler>();

Host.Step();
// Health comes from the server sync of scenes not laid out here: the level starts at full health.
HealthManager.FillHealth();
// The HUD's Begin button; then the helicopter's cue to fire, which comes from outside the game's
// scripts (an animation event): HandleOnStartFiring is empty in src/.
Constants.BeginPressed = true;
helicopter.SendMessage("hcFire");
Host.Run(3f);

// One of the rockets the cannon fired reaches the player: Unity's physics sends the trigger.
body.SendMessage("OnTriggerEnter", Object.FindObjectOfType<RocketScript>().GetComponent<Collider>());
Host.Run(1f);

// The application quits: Unity sends OnApplicationQuit to the objects that handle it.
energy.gameObject.SendMessage("OnApplicationQuit");
System.Console.WriteLine("Health " + HealthManager.HealthValue.ToString("F0") + " of " + HealthManager.HealthValueMax
	+ ", energy " + EnergyManager.EnergyValue.ToString("F0") + " of " + EnergyManager.EnergyValueMax
	+ ", train " + trainStart + " to " + train.transform.position);

static T Add<T>(string tag = "Untagged") where T : Component, new()
{
	GameObject go = new GameObject(typeof(T).Name);
	go.tag = tag;
	return go.AddComponent<T>();
}

static GameObject Inactive(string name)
{
	GameObject go = new GameObject(name);
	go.SetActive(false);
	return go;
}
