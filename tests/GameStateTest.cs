/*
 * Tests GameState's launch sequence, Play Games sign-in, the interstitial shown on resume, pausing
 * with Back or P, and the MoPub failure log. Launch checks read the log and
 * SwitchScreenScript.Target. PauseScene sets every condition that pausing needs, so each case can
 * clear one condition at a time.
 */
using UnityEngine;
using Xunit;

public class GameStateTest : GameTest
{
	[Fact]
	public void LaunchWipesPrefsReportsShowsAdsAndLoadsTheLoadingScene()
	{
		SwitchScreenScript.Target = null;
		PlayerPrefs.SetInt("LevelNumber", 5);
		// The object is built inactive so ClearPref is set before GameState's Awake runs on
		// activation.
		GameObject go = Inactive("GameState");
		go.AddComponent<GameState>().ClearPref = true;
		go.SetActive(true);

		Assert.True(Input.multiTouchEnabled);
		Assert.False(PlayerPrefs.HasKey("LevelNumber"));
		Assert.True(Logged("MoPubAndroid: reportApplicationOpen") && Logged("PlayGamesPlatform: Activate"));
		Assert.True(Logged("ShowPHContent game_launch") && Logged("ShowPHContent ads_game_launch"));
		Assert.True(Logged("LogDesignEvent SplashStart"));
		// The scene switch waits: Target is still unset before 0.2 s has passed.
		Assert.Null(SwitchScreenScript.Target);
		Host.Run(0.2f);
		Assert.Equal("ServerLogin", SwitchScreenScript.Target);
		Assert.True(Logged("LogDesignEvent SplashStart:LoadingStart"));
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		// The GameState object survives the load of the loading scene.
		Assert.True(go != null);
	}

	[Fact]
	public void LaunchKeepsPrefsWithoutClearPrefAndSkipsTheAdsPlacementWhenAdsRemoved()
	{
		PlayerPrefs.SetInt("LevelNumber", 5);
		InAppHandler.areAdsDisabled = true;
		Add<GameState>();
		// Without ClearPref the saved level stays; with ads disabled, only the ads-specific
		// placement is skipped.
		Assert.Equal(5, PreferenceManager.getLevelNumber());
		Assert.True(Logged("ShowPHContent game_launch"));
		Assert.False(Logged("ads_game_launch"));
	}

	[Fact]
	public void PlayGamesSignInAfterThreeSecondsSetsHasLogInAndLoadsAchievements()
	{
		Add<GameState>();
		Host.Run(2.9f);
		// Sign-in has not happened by 2.9 s, and has by 3.1 s.
		Assert.False(Logged("signed in"));
		Host.Run(0.2f);
		Assert.True(Social.localUser.authenticated && PreferenceManager.HasLogIn);
		Assert.True(Logged("Loaded Achievements: 0"));
	}

	[Fact]
	public void SignedInUserIsNotAskedAgain()
	{
		Social.localUser.Authenticate(ok => { });
		Add<GameState>();
		Host.Run(3.5f);
		// A user who is already signed in is not asked again, so the count stays at one and
		// HasLogIn stays false.
		Assert.Equal(1, LogCount("signed in"));
		Assert.False(PreferenceManager.HasLogIn);
	}

	[Fact]
	public void ResumeAdIgnoresTheFirst25sIsArmedByTheNextPauseThenShowsOnEveryOtherResume()
	{
		GameObject go = Add<GameState>().gameObject;
		go.SendMessage("OnApplicationPause", true);
		// The resume after this 25 s pause shows no ad.
		Host.Run(25f);
		go.SendMessage("OnApplicationPause", false);
		Assert.False(Logged("game_resume"));
		int[] shown = new int[4];
		for (int i = 0; i < 4; i++)
		{
			go.SendMessage("OnApplicationPause", true);
			go.SendMessage("OnApplicationPause", false);
			shown[i] = LogCount("game_resume");
		}
		// After that, the ad shows on the first and third of the next four resumes.
		Assert.Equal(new[] { 1, 1, 2, 2 }, shown);
	}

	static HudScript PauseScene()
	{
		Add<GameState>();
		Host.Run(0.2f);
		HudScript hud = Player().hudScript;
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		Constants.BeginPressed = true;
		// Scene, Begin, tutorial flag and the cleared move and DontPause flags together are every
		// condition a pause needs.
		PlayerPrefs.SetInt("HasBeenThroughGamePlayTutorial", 1);
		return hud;
	}

	[Fact]
	public void BackPausesGameplayAndShowsThePauseScreen()
	{
		HudScript hud = PauseScene();
		Host.ReleaseKey(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(hud.PauseScreen.activeSelf);
	}

	[Fact]
	public void PauseKeyIsIgnoredUnlessEveryConditionHolds()
	{
		HudScript hud = PauseScene();
		// This presses P and reports whether either sign of pausing appeared.
		System.Func<bool> paused = () => { Host.ReleaseKey(KeyCode.P); return Time.timeScale == 0f || hud.PauseScreen.activeSelf; };
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		Assert.False(paused());
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		PlayerPrefs.SetInt("HasBeenThroughGamePlayTutorial", 0);
		Assert.False(paused());
		PlayerPrefs.SetInt("HasBeenThroughGamePlayTutorial", 1);
		Constants.isPlayerMoving = true;
		Assert.False(paused());
		Constants.isPlayerMoving = false;
		Constants.DontPause = true;
		Assert.False(paused());
		Constants.DontPause = false;
		Constants.BeginPressed = false;
		Assert.False(paused());
		Constants.BeginPressed = true;
		Assert.True(paused());
		hud.PauseScreen.SetActive(false);
		Host.ReleaseKey(KeyCode.P);
		// A second P, with the screen already hidden, leaves it hidden.
		Assert.False(hud.PauseScreen.activeSelf);
	}

	[Fact]
	public void MoPubFailureIsLoggedWhileEnabledOnly()
	{
		GameState state = Add<GameState>();
		MoPubManager.onInterstitialFailed();
		state.enabled = false;
		MoPubManager.onInterstitialFailed();
		// Two failures are reported, but only the one raised while the component was enabled is
		// logged.
		Assert.Equal(1, LogCount("AdLog: Failed to reload"));
	}
}
