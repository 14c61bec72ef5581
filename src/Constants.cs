/*
 * Holds game-wide state as static members of one class: tag, scene and sound name constants, costs
 * and gun indices, plus mutable flags and counters that live for the whole app session. Any script
 * can read or assign these values, so they act as shared globals, and reset clears a subset of the
 * per-run counters. The helper methods find scene objects by tag, read and update the cached
 * server weapon list and gang object, compute level kill points and cash from the kill counters,
 * animate numeric text with a coroutine, wrap words for labels and send design events to
 * GAManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Constants
{


	public const string PACKAGE_NAME = "com.minolin.gangster.escape.shooter";
	
	public enum Android_Scene
	{
		SPLASH,
		MENU,
		LOADING,
		STORE,
		GAMEPLAY,
		LEVELFAILCOMPLETE

	};

	
	public enum ModeType
	{
		Mode1,
		Mode2
	};

	
	public enum Bullet_Pattern
	{
		STRAIGHT,
		FOLLOW
	};

	public enum Medals
	{
		BRONZE,
		SILVER,
		GOLD
	};

	public static class SceneName
	{
		public const string Gameplay = "Scene1";
		public const string Loading = "LoadingScene";
		public const string Menu = "Menu";
		public const string ServerHandShake = "ServerLogin";
		public const string Environment = "EnvironmentLoader";
	}

	public static class WeaponDamage
	{
		public const float DEFAULT = 5f;
	}

	public static bool SNIPER_3D_GAMEPLAY_TUTORIAL = false;
	/// <summary>
	/// Mutable and shared, starting at SPLASH until some other code assigns it.
	/// </summary>
	public static Android_Scene Current_Scene = Android_Scene.SPLASH;

	#region Tag Constants
	public const string T_PLAYER = "Player";
	public const string T_Camera = "MainCamera";
	public const string T_ENEMY = "enemy";
	public const string T_TUTORIAL_ENEMY = "TutorialEnemy";
	public const string T_ENEMY_DEAD = "dead";
	public const string T_SPAWNMANAGER = "SpawnManager";
	public const string T_STORE = "Store";
	public const string T_HUD = "Hud";
	public const string N_A_EXPLOSION = "A_Explosion";
	public const string N_MINE = "Mine";
	public const string T_ENV_LOCATOR= "EnvironmentPositionLocator";
	public static bool IsTrainNeedToStart=false;
	public static bool IsFirstBulletFired=false;
	public static bool WaitForAnimation = true;
	public static bool IsLevelOver=false;

	#endregion Tag Constants

	#region Common Tag Names
	public const string INAPP_CURRENCY = "USD";
	/// <summary>
	/// One dictionary created when the class is first used and shared by every caller, so entries
	/// added anywhere stay visible everywhere for the session.
	/// </summary>
	public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();
	#endregion

	#region Gameplay Constants
	
	public static bool StoreFromMenu = false;
	public static bool LevelSwitchFromMenu = false;
	
	//Bonuses!!!
	public const int AIR_STRIKE_BASE_DAMAGE = 30;
	public const int SPECIAL_POWER_DAMAGE_UPGRADE = 5;
	public const float CASH_REWARD_TO_XP = 0.005f;
	/// <summary>
	/// Evaluated once at class initialisation from the two constants: 30 + 5 gives 35, while the
	/// mine line below gives 25 + 5 = 30. Later changes happen only by assignment.
	/// </summary>
	public static float AIRSTRIKE_DAMAGE = AIR_STRIKE_BASE_DAMAGE + SPECIAL_POWER_DAMAGE_UPGRADE;
	public static float MINE_DAMAGE = 25.0f + SPECIAL_POWER_DAMAGE_UPGRADE;

	public static int totalEnemies = 0;
	public static bool IsSpecialHunt = false;

	public static bool isGameOver = false;

	public static int BonusCount = 0;
	public static bool GotoGunshop = false;
	public static bool DoubleFoldBegin = false;
	public static bool IsKillShotDone = false;
	public static bool DontPause = false;
	public static bool IsKilledByPlayer = false;

	/// <summary>
	/// Returns the direction from start to dest in radians via Atan2, in the range -π to π. For
	/// example, dest (1,1) and start (0,0) give dY = 1 and dX = 1, which yields π/4 ≈ 0.785.
	/// </summary>
	public static float getAngle(Vector2 destVect, Vector2 startVect)
	{
		float dX = destVect.x - startVect.x;
		float dY = destVect.y - startVect.y;
		float atnAnswer = Mathf.Atan2(dY, dX);
		
		return atnAnswer;
	}


	public static int currentCash = 0;
	public static int currentCoin = 0;


	public static ModeType CurrentMode= ModeType.Mode1;
	public const string Sound_AutoReload = "AutoReload";
	public const string Sound_AutoShot = "AutoShot";
	public const string Sound_DragonAlerted = "DragonAlerted";
	public const string Sound_DragonClaw = "DragonClaw";
	public const string Sound_DragonDie = "DragonDie";
	public const string Sound_DragonFire = "DragonFire";
	public const string Sound_DragonIdle = "DragonIdle";
	public const string Sound_DragonScream = "DragonScream";
	public const string Sound_DragonScreamFlying = "DragonScreamFlying";
	public const string Sound_SniperReload = "SniperReload";
	public const string Sound_CoinCollect = "CoinCollection";
	public const string Sound_SniperShot = "SniperShot";
	public const string Sound_GameplayBG = "GameplayBG";
	public const string Sound_GameplayBGDragon = "GameplayBGDragon";
	public const string Sound_Gun = "Gun";
	public static bool KillShotActive = false;
	public static int stageBonus = 0;
	public static int killBonus = 0;

	#endregion Gameplay Constants

	#region Direction Constants

	public const int DIRECTION_FRONT = 0;
	public const int DIRECTION_BACK = 1;
	public const int DIRECTION_LEFT = 2;
	public const int DIRECTION_RIGHT = 3;
	/// <summary>
	/// Values here start at 1, while the DIRECTION_* ints above start at 0, so the two sets cannot
	/// be cast to each other directly.
	/// </summary>
	public enum hitDirection
	{
		FRONT = 1,
		BACK = 2,
		LEFT = 3,
		RIGHT = 4,
	}
	#endregion

	
	#region Levels Info
	public const int LEVELS_IN_BUILD = 30;
	public const int TOTAL_LEVEL_POSITIONS = 8;
	#endregion

	public const int TOTAL_GUNS = 24;
	public const int NOT_FOUND = 404;	
	public const string N_EXITTRIGGER = "ExitTrigger";

	#region Sniper Gun Indexs of Checkpoint

	public const int SG_1 = 8;
	public const int SG_2 = 9;
	public const int SG_3 = 10;
	public const int SG_4 = 11;
	public const int SG_5 = 20;
	public const int SG_6 = 21;
	public const int SG_7 = 22;
	public const int SG_8 = 23;

	#endregion Sniper Gun Indexs of Checkpoint

	#region Airstrike Unlock Level
	public static int LV_AIRSTRIKE_1 = 1;
	public static int LV_AIRSTRIKE_2 = 6;
	public static int LV_AIRSTRIKE_3 = 12;
	#endregion Airstrike Unlock Level

	#region Weapon Purchase
	/// <summary>
	/// The literal 03 is plain decimal 3 in C#, not octal.
	/// </summary>
	public static int CurrentGun = 03;
	public const int WEAPON_PURCHASE_CURRENCY_CASH = 1;
	public const int WEAPON_PURCHASE_CURRENCY_GOLD = 2;
	#endregion Weapon Purchase
	
	public static int totalSpawn = 0;

	public const int ENERGY_REFILL_COST = 10;
	public const int HEALTH_REFILL_COST = 10;
	
	#region GunPower Customization Variables

	#region Gun Rate Of Fire
	public static string GunAttack1 = "AirGunAttack1";
	public static string GunAttack2 = "AirGunAttack2";
	public static string GunAttack3 = "AirGunAttack3";
	public static string GunAttack4 = "AirGunAttack4";
	public static string currentSelectedGunAttack = "AirGunAttack1";
	#endregion GunRate Of Fire
	
	#region Gun Rate of Speed
	public static string GunRate1 = "AirGunRate1";
	public static string GunRate2 = "AirGunRate2";
	public static string GunRate3 = "AirGunRate3";
	public static string GunRate4 = "AirGunRate4";
	public static string currentSelectedGunRate = "AirGunRate1";
	#endregion Gun Rate Of Speed

	#endregion GunPower Customization Variables
	
	public static bool IsFirstTime = true;

	public static bool CashSelected = false;

	public static bool isGotHit = false;
	public static bool isAmazonBuild = false;

	public static bool BeginPressed = false;
	public static bool ZoomPressed = false;
	public static bool ZoomControllerPressed = false;
	public static bool PlayerHasFired = false;
	public static bool isFirstFire = true;

	//Dragon Stuffs here
	public static bool FlyingDragonAttackStart = false;
	public static bool FireDragonAttackStart = false;

	/// <summary>
	/// Zeroes the game-over flag, four of the kill counters, the LMC escape, unit and gameplay-over
	/// fields, and the bonus, cash and coin counters. Other kill counters, such as kill_count_tank,
	/// are not touched here.
	/// </summary>
	public static void reset(){
		isGameOver = false;
		kill_count_copCar = kill_count_copter = kill_count_rocket =kill_count_soldier = 0;
		LMC.g_enemiesEscaped = 0;
		LMC.totalEnemyUnitsInScene = 0;
		LMC.gameplayOver = false;
	    killBonus=0;
		currentCash = currentCoin = 0;
		stageBonus = 0;
	}
	public static bool isDeadByBite = false;
	//Killed enemies
	public static int KIll_count_dragons = 0;
	public static int Total_Dragons=0;
	public static int kill_count_soldier = 0;
	public static int kill_count_rocket = 0;
	public static int kill_count_tank = 0;
	public static int kill_count_copter = 0;
	public static int kill_count_copCar = 0;
	public static int kill_count_classic1 = 0;
	public static int kill_count_classic2 = 0;
	public static int kill_count_planeMg = 0;
	public static int kill_count_planeRocket = 0;
	public static int kill_count_drone = 0;
	public static int kill_count_bomberMirage = 0;
	
	public static int Bullet_Fired = 0;
	public static int CashReward = 0;
	public static int HeadShots = 0;
	public static bool isHeadShot = false;
	public static int WingShots = 0;

	public static string Level_Message = "Dummy Message";
	public static int Level_XP = 0;
	public static int Selected_Level = 0;
	public static int Special_Selected_Level = 0;
	public static bool CurrentLevelRequiresSniper = true;
	public static int LevelsInMode1 = 12;
	public static int LevelsInMode2 = 12;
	
	public static bool isComingFromTutorial = false;
	public static bool isComingFromGameplay = false;
	public static bool shoulShowSuggestionScreen = false;
	
	public static bool CivillianWasCop = false;
	
	public static int RATEUS_COUNTER = 0;
	public static int SHOW_RATEUS_VALUE = 3;
	
	#region Store and Hud caching code
	private static NewStoreScript store;
	
	/// <summary>
	/// Returns the field when it is set; otherwise it finds the object tagged T_STORE and returns
	/// its NewStoreScript without storing it in the field.
	/// </summary>
	public static NewStoreScript getStore ()
	{
		if (store == null) {
			return GameObject.FindGameObjectWithTag (Constants.T_STORE).GetComponent<NewStoreScript> ();
	}
		return store;
	}
	
	private static HudScript hud;
		
	/// <summary>
	/// Works like getStore: a non-null field is returned, otherwise the object tagged T_HUD is
	/// found and its HudScript returned without being assigned to the field.
	/// </summary>
	public static HudScript getHud ()
	{
		if (hud == null) {
			return GameObject.FindGameObjectWithTag (Constants.T_HUD).GetComponent<HudScript> ();
		}
		return hud;
	}
	
	#endregion StoreHud caching adding

	public static float TIME_PER_KILL = 20;

	public static bool isTutorialSpawningPaused = false;

	//Used in Scene Management
	public static bool isPlayerMoving = false;

	#region Common Sound Container Functions
	/// <summary>
	/// Finds the object tagged "SoundContainer", then its child whose name equals id, and returns
	/// that child's AudioSource.
	/// </summary>
	public static AudioSource getAudioFromContainer (string id)
	{
		return GameObject.FindGameObjectWithTag ("SoundContainer").transform.FindChild (id).GetComponent<AudioSource> ();
	}
	#endregion Common Sound Container Functions

	#region Animate Text Interface
	
	/// <summary>
	/// The coroutine runs on the given MonoBehaviour, so it stops if that behaviour is destroyed or
	/// disabled.
	/// </summary>
	public static void AnimateText (MonoBehaviour mono, TextMesh txt, float from, float to, float time)
	{
		mono.StartCoroutine (animateTextCoroutine (txt, from, to, time));
	}

	/// <summary>
	/// Speed is in units per second. For from 0, to 100 and time 2, speed is 50, so each frame adds
	/// 50 * deltaTime and shows the value cut to an int. The loop can overshoot, which is why the
	/// last line writes the exact target. When from equals to, speed is 0, the else branch loop
	/// never runs and only the target is written.
	/// </summary>
	static IEnumerator animateTextCoroutine (TextMesh txt, float from, float to, float time)
	{
		float speed = (to - from) / time;
		if (speed > 0) {
			while (from < to) {
				from += speed * Time.deltaTime;
				yield return null;
				// The text update comes after the yield, so the first new value appears one frame
				// after the start.
				txt.text = ((int)from) + "";
			}
		} else {
			while (from > to) {
				from += speed * Time.deltaTime;
				yield return null;
				txt.text = ((int)from) + "";
			}
		}
		txt.text = ((int)to) + "";

	}
	#endregion Animate Text Interface

	#region Server Data Caching
	public static string GangName = string.Empty;
	public static gangBO CachedServerData_GangBO = null;
	public static List<WeaponInfo> CachedServerData_Weapons = null;
	
	public static int CURRENT_EPISODE = 1;
	
	//This value is used to show,level ciongratulation screen.
	public static bool ShouldShowLevelUp = false;
	
	//THis value is supposed to store discount weapon info objects, should be emptied when in app is done.
	public static WeaponInfo discountedWeaponInfo = null;
	public static bool shouldShowPromoWeapon = false;
	public static bool hasPlayedWithPromo = false;
	public const int ExpTriggerLevelForPromo = 11;


	#region Common Server Data Access Functions
	/// <summary>
	/// Linear scan that returns the first cached weapon with a matching id. It returns null when
	/// the cache has not been loaded or when no entry matches.
	/// </summary>
	public static WeaponInfo GetWeaponInfo (int id)
	{
		if (CachedServerData_Weapons == null){
			return null;
		}
		
		for (int i=0; i<CachedServerData_Weapons.Count; i++) {
			if (CachedServerData_Weapons [i].id == id) {			
				return CachedServerData_Weapons [i];
			}
		}	
		return null;
	}

	/// <summary>
	/// Increments count on every cached entry whose id matches, and does nothing if the cache is
	/// null. getIsGunUnLocked treats count &gt; 0 as unlocked.
	/// </summary>
	public static void setIsGunUnLocked (int id, bool flag)
	{
		if (CachedServerData_Weapons == null) {		
			return;
		}
		for (int i = 0; i < CachedServerData_Weapons.Count; i++) {
			if (CachedServerData_Weapons [i].id == id) {				
				CachedServerData_Weapons [i].count++;
			}				
		}		
	}

	/// <summary>
	/// Gun id 1 counts as unlocked even before the cache is loaded. For other ids, the first
	/// matching entry decides through count &gt; 0, and a missing id or a null cache returns false.
	/// </summary>
	public static bool getIsGunUnLocked (int gunId)
	{
		if (gunId == 1) {
			return true;
		}
		if (CachedServerData_Weapons == null) {
			return false;
		}
		for (int i = 0; i < CachedServerData_Weapons.Count; i++) {
			if (CachedServerData_Weapons [i].id == gunId) {
				if (CachedServerData_Weapons [i].count > 0) {
					return true;
				} else
					return false;
			}
		}		
		return false;
	}	

	/// <summary>
	/// Writes straight into the cached gang object without a null check, unlike setPlayerCash.
	/// </summary>
	public static void setPlayerCoins (int pCoins)
	{
		Constants.CachedServerData_GangBO.gold = pCoins;
	}

	public static int getPlayerCoins ()
	{		
		return ServerPreference.GetGold();
	}	

	/// <summary>
	/// Reads the current value from ServerPreference.GetGold and writes the difference into
	/// CachedServerData_GangBO.gold. Because reads and writes use different stores, a change shows
	/// up in getPlayerCoins only if ServerPreference reflects the cached object.
	/// </summary>
	public static void decrementPlayerCoins (int decrementBy)
	{//method to decrement
		setPlayerCoins(getPlayerCoins () - decrementBy);	
	}

	public static void incrementPlayerCoins (int incrementBy)
	{//method to increment
		setPlayerCoins(getPlayerCoins () + incrementBy);	
	}

	public static void setPlayerCash (int pCash)
	{
		if (CachedServerData_GangBO == null) {
			return;
		}
		Constants.CachedServerData_GangBO.CashInHand = pCash;
	}

	public static int getPlayerCash ()
	{	
		return ServerPreference.GetCash();
	}	

	/// <summary>
	/// Reads from ServerPreference.GetCash and writes through setPlayerCash. The write is skipped
	/// when the cached gang object is null.
	/// </summary>
	public static void decrementPlayerCash (int decrementBy)
	{//method to decrement
		setPlayerCash(getPlayerCash () - decrementBy);
	}

	public static void incrementPlayerCash (int incrementBy)
	{//method to increment
		setPlayerCash(getPlayerCash () + incrementBy);
	}

	/// <summary>
	/// Throws if the cached gang object has not been loaded yet.
	/// </summary>
	public static int getPlayerXp ()
	{
		return Constants.CachedServerData_GangBO.experiencePoints;
	}
	#endregion Common Server Data Access Functions

	#endregion Server Data Caching

	#region Logging Digits,Strings for Designer
	public static float DailyTimer = -2f;
	public static float WeeklyTimer = -2f;
	public static float MonthlyTimer = -2f;

	public static string EventFlowString = string.Empty;
	public static string EventFlowString2 = string.Empty;
	public static string EventTutorialString = string.Empty;
	public static string EventTutorialFinish = string.Empty;
	public static string EventInAp = string.Empty;
	#endregion Logging Digits,Strings for Designer

	#region Level Information
	public static int levelKillPoints = 0;

	/// <summary>
	/// Weights are soldier 1, rocket 2, cop car 4, copter 10 and tank 20. For example, 2 soldiers
	/// and 1 tank give 2 + 20 = 22.
	/// </summary>
	public static int getLevelKP ()
	{
		return kill_count_soldier * 1 + kill_count_rocket * 2 + kill_count_copCar * 4 + kill_count_copter * 10 
			+ kill_count_tank * 20;
	}

	/// <summary>
	/// Per-kill cash is 10, 15, 65, 125 and 365 for the same five counters. For example, 2 soldiers
	/// and 1 tank give 20 + 365 = 385.
	/// </summary>
	public static int getLevelCash ()
	{
		return kill_count_soldier * 10 + kill_count_rocket * 15 + kill_count_copCar * 65 
			+ kill_count_copter * 125 + kill_count_tank * 365;
	}
	#endregion Level Information

	#region String Linebreak function for Label
	/// <summary>
	/// Greedy word wrap on single spaces. Each line is built as line + " " + word, so the first
	/// line begins with a space, and the final Substring(1) removes it. For "aa bb cc" with
	/// lineLength 5 the steps are " aa", then " aa bb" is too long, so "bb" starts a new line, then
	/// "bb cc" fits, and the result is "aa\nbb cc". A word longer than lineLength stays on its own
	/// line without being cut.
	/// </summary>
	public static string ResolveTextSize (string input, int lineLength)
	{
		string[] words = input.Split (" "[0]);
		string output = string.Empty;
		string line = string.Empty;
		foreach (string word in words) {		
			string NextLine = line + " " + word;
			// If the very first word is already too long, an empty line plus "\n" is written
			// first, and the closing Substring(1) removes that newline.
			if (NextLine.Length > lineLength) {
				output += line + "\n";
				line = word;
			} else {
				line = NextLine;
			}
		}
		output += line;
		return output.Substring (1, output.Length - 1);
	}
	#endregion String Linebreak function for Label

	#region Game Difficulty Mode return function
	/// <summary>
	/// Mode1 maps to "Normal" and every other mode maps to "Expert".
	/// </summary>
	public static string GetMode ()
	{
		if (CurrentMode == ModeType.Mode1) {
			return "Normal";
		} else
			return "Expert";
	}
	#endregion Game Difficulty Mode return function

	#region GA Logging sending Function
	/// <summary>
	/// Sends the string as a design event through the GAManager singleton and also writes it to the
	/// Unity console.
	/// </summary>
	public static void LogGAEvent (string str)
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent (str);
		Debug.Log (str);
	}

	#region Debug logging Functions
	/// <summary>
	/// Appends only when the piece is not already present, so repeated calls with the same piece
	/// log just once. The whole accumulated string is logged, not only the piece.
	/// </summary>
	public static void AppendAndLog (ref string str, string append)
	{
		if (!str.Contains (append)) {
			str += append;
			Constants.LogGAEvent (str);
		}
	}

	/// <summary>
	/// Appends and logs only after root already appears in the string, so later steps are recorded
	/// only when an earlier step was.
	/// </summary>
	public static void AppendIfContainsAndLog (ref string str, string append, string root)
	{
		if (str.Contains (root)) {
			str += append;
			Constants.LogGAEvent (str);
		}
	}

	/// <summary>
	/// Sends the flow string unless it starts with ":", in which case nothing is logged.
	/// </summary>
	public static void ReportEventFlowString ()
	{
		if (!EventFlowString.StartsWith (":")) {
			Debug.Log (EventFlowString);
			SingeltonBase<GAManager>.Instance.LogDesignEvent (EventFlowString);
		}
	}

	#endregion Debug logging Functions

	#endregion GA sending Function
	
}
