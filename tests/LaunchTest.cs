using UnityEngine;
using Xunit;

public class LaunchTest : GameTest
{
	[Fact]
	public void LaunchShowsAdsLogsTheSplashAndLoadsTheLoadingScene()
	{
		GameState state = Add<GameState>();

		Assert.True(Input.multiTouchEnabled);
		Assert.True(Logged("MoPub") && Logged("ShowPHContent game_launch") && Logged("ShowPHContent ads_game_launch"));
		Assert.True(Logged("SplashStart"));
		Host.Run(0.2f);
		Assert.Equal("ServerLogin", SwitchScreenScript.Target);
		Assert.True(Logged("SplashStart:LoadingStart"));
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.True(state != null);
	}
}
