/*
 * Checks that CustomTapJoyScript requests a connect with placeholder ids and completes its action
 * exactly once on success. A failed connect adds no completion, and once the script is disabled a
 * later connect completes nothing.
 */
using UnityEngine;
using Xunit;

public class TapjoyTest : GameTest
{
	[Fact]
	public void TapjoyConnectsAndCompletesTheActionUntilDisabled()
	{
		CustomTapJoyScript tapjoy = Add<CustomTapJoyScript>();
		Host.Step();
		Assert.True(Logged("RequestTapjoyConnect YOUR_TAPJOY_APP_ID"));
		Assert.Equal(1, LogCount("ActionComplete YOUR_TAPJOY_ACTION_ID"));
		// Empty ids make the connect fail, so the completion count stays at 1.
		TapjoyPlugin.RequestTapjoyConnect("", "", null);
		Assert.True(Logged("HandleTapjoyConnectFailed"));
		Assert.Equal(1, LogCount("ActionComplete"));
		tapjoy.enabled = false;
		TapjoyPlugin.RequestTapjoyConnect("id", "key", null);
		Assert.Equal(1, LogCount("ActionComplete"));
	}
}
