/*
 * Tests EnergyManager and HealthManager: spending and regenerating points, fractions saved in
 * PlayerPrefs, catching up on time spent away, the low-health sound loops, and the refill
 * notification sent on pause or quit. FuelPushServiceHandler's native calls show up as log lines
 * that start with AppExit, which the tests count. CloseTime sets the saved close moment so a
 * resume can be traced with exact seconds.
 */
using System;
using UnityEngine;
using Xunit;

public class EnergyHealthTest : GameTest
{
	/// <summary>
	/// This is the prefix of the logged native exit call; the arguments that follow are compared as
	/// text.
	/// </summary>
	const string AppExit = "fuelPushManager.MainActivity.appExit(";

	static void CloseTime(double secondsAgo)
	{
		// The close time is saved as DateTime ticks, secondsAgo in the past.
		PlayerPrefs.SetString("GameCloseTime", DateTime.Now.AddSeconds(-secondsAgo).Ticks.ToString());
	}

	[Fact]
	public void EnergyStartsFullIsUsedPerLevelRefillsAndFills()
	{
		Add<EnergyManager>();
		Assert.Equal(100f, EnergyManager.EnergyValue);
		EnergyManager.UseEnergy();
		Assert.Equal(90f, EnergyManager.EnergyValue, 0.01f);
		// Energy is saved as a fraction of the maximum: 90 of 100 is stored as 0.9.
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("EnergyValue"), 0.001f);
		Host.Run(6f);
		// One point comes back every 6 s, so 90 becomes 91.
		Assert.Equal(91f, EnergyManager.EnergyValue, 0.01f);
		EnergyManager.SetEnergyValues(10);
		Assert.Equal(10f, EnergyManager.EnergyValue, 0.01f);
		// Exactly 10, the cost of a level, is not enough to play; 11 is.
		Assert.False(EnergyManager.HasEnoughEnergyToPlay());
		EnergyManager.SetEnergyValues(11);
		Assert.True(EnergyManager.HasEnoughEnergyToPlay());
		EnergyManager.SetEnergyValues(47.5f);
		// 47.5 is half a point short of 48, and half of a 6 s step is 3 s.
		Assert.Equal(3f, EnergyManager.TimeTillNextEnergy, 0.01f);
		// The extra arguments set a maximum of 10 and 8 s per point, so 2.5 needs half of 8 s (4
		// s) to reach 3, and filling stops at 10.
		EnergyManager.SetEnergyValues(2.5f, 10, 8);
		Assert.Equal(2.5f, EnergyManager.EnergyValue, 0.01f);
		Assert.Equal(4f, EnergyManager.TimeTillNextEnergy, 0.01f);
		EnergyManager.FillEnergy();
		Assert.Equal(10f, EnergyManager.EnergyValue);
		// A second EnergyManager is destroyed, leaving the first as the only one.
		Assert.True(Add<EnergyManager>().gameObject == null);
	}

	[Fact]
	public void EnergyResumeAddsTheTimeAwayUpToFull()
	{
		// The stored fraction 0.5 loads as 50 points.
		PlayerPrefs.SetFloat("EnergyValue", 0.5f);
		GameObject energy = Add<EnergyManager>().gameObject;
		Assert.Equal(50f, EnergyManager.EnergyValue, 0.01f);
		CloseTime(120);
		energy.SendMessage("OnApplicationPause", false);
		// 120 s away at 6 s per point adds 20 points: 50 → 70.
		Assert.Equal(70f, EnergyManager.EnergyValue, 0.1f);
		CloseTime(3600);
		energy.SendMessage("OnApplicationPause", false);
		// An hour away would add far more than is missing, so energy stops at the maximum of 100.
		Assert.Equal(100f, EnergyManager.EnergyValue);
	}

	[Fact]
	public void EnergyPauseSavesAndQuitSchedulesTheRefillNotificationWhenOn()
	{
		Add<FuelPushServiceHandler>("FuelServiceManager");
		GameObject energy = Add<EnergyManager>().gameObject;
		EnergyManager.SetEnergyValues(75);
		energy.SendMessage("OnApplicationPause", true);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("EnergyValue"));
		Assert.True((DateTime.Now - PreferenceManager.getGameCloseTime()).TotalSeconds < 5);
		energy.SendMessage("OnApplicationQuit");
		// 25 missing points × 6 s = 150 s, which is sent as 150000 ms.
		Assert.True(Logged(AppExit + "150000, 172800, -100, -100, -100, -100)"));
		PlayerPrefs.SetInt("NotificationStatus", 0);
		energy.SendMessage("OnApplicationQuit");
		// With notifications turned off, the second quit sends nothing.
		Assert.Equal(1, LogCount(AppExit));
	}

	[Fact]
	public void HealthIsDeductedRefillsAndIsSetAndFilled()
	{
		Sounds();
		Add<HealthManager>();
		Host.Step();
		HealthManager.SetHealthValues(50, 100, 1);
		// False means health has not dropped below zero; 50 - 20 = 30.
		Assert.False(HealthManager.DeductHealth(20));
		Assert.Equal(30f, HealthManager.HealthValue, 0.01f);
		Host.Run(2f);
		// With the third argument set to 1, two seconds restore about 2 points.
		Assert.Equal(32f, HealthManager.HealthValue, 0.1f);
		HealthManager.SetHealthValues(80);
		// The percentage is a 0–1 fraction of the maximum, so 80 is 0.8.
		Assert.Equal(0.8f, HealthManager.HealthPercentage, 0.001f);
		HealthManager.FillHealth();
		Assert.Equal(100f, HealthManager.HealthValue);
	}

	[Fact]
	public void HealthLowBelow40PercentStartsTheLoopsOnceAndBelowZeroStopsThem()
	{
		SoundManager sounds = Sounds();
		Add<HealthManager>();
		Host.Step();
		HealthManager.SetHealthValues(50);
		// 43.75 is still at least 40 percent, so no warning sounds start.
		HealthManager.DeductHealth(6.25f);
		Assert.False(sounds.HeartBeat.isPlaying || HealthManager.is_health_low);
		// At 25, below 40 percent, both loops start and the low-health flag is set.
		HealthManager.DeductHealth(18.75f);
		Assert.True(sounds.HeartBeat.isPlaying && sounds.LowHealth.isPlaying && HealthManager.is_health_low);
		sounds.HeartBeat.Stop();
		// Once the loops have started they are not restarted: dropping to 0 leaves the stopped
		// heartbeat silent. False is returned because 0 is not below zero.
		Assert.False(HealthManager.DeductHealth(25));
		Assert.False(sounds.HeartBeat.isPlaying);
		HealthManager.SetHealthValues(10);
		// 10 - 20 goes below zero, so true is returned, and after a step health is clamped to 0
		// with the loops and flag cleared.
		Assert.True(HealthManager.DeductHealth(20));
		Host.Step();
		Assert.Equal(0f, HealthManager.HealthValue, 0.01f);
		Assert.False(sounds.LowHealth.isPlaying || HealthManager.is_health_low);
		HealthManager.SetHealthValues(30, 100, 1);
		HealthManager.DeductHealth(0);
		// 10.5 s at 1 per second brings 30 to about 40.5, and by then neither the loop nor the
		// flag is on.
		Host.Run(10.5f);
		Assert.False(sounds.LowHealth.isPlaying || HealthManager.is_health_low);
	}

	[Fact]
	public void RefillNotificationIsScheduledOnPauseAndStoppedOnResume()
	{
		Add<HealthManager>();
		Add<EnergyManager>();
		GameObject fuel = Add<FuelPushServiceHandler>("FuelServiceManager").gameObject;
		Host.Step();
		// The handler's start stops the native service once.
		Assert.Equal(1, LogCount("MainActivity.StopService()"));
		EnergyManager.SetEnergyValues(75);
		fuel.SendMessage("OnApplicationPause", true);
		Assert.True(Logged(AppExit + "150000, 172800, -100, -100, -100, -100)"));
		fuel.SendMessage("OnApplicationPause", false);
		// Resuming stops the service a second time.
		Assert.Equal(2, LogCount("MainActivity.StopService()"));
	}

	[Fact]
	public void RefillNotificationNeedsBothManagersAndNotificationsOnAndSendsMinus2000WhenFull()
	{
		Add<EnergyManager>();
		GameObject fuel = Add<FuelPushServiceHandler>("FuelServiceManager").gameObject;
		// With only the energy manager present, this pause sends nothing, as checked at the
		// AppExit assertion below.
		fuel.SendMessage("OnApplicationPause", true);
		Add<HealthManager>();
		Host.Step();
		PlayerPrefs.SetInt("NotificationStatus", 0);
		fuel.SendMessage("OnApplicationPause", true);
		// With notifications turned off, pausing sends nothing even with both managers present.
		Assert.False(Logged(AppExit));
		PlayerPrefs.SetInt("NotificationStatus", 1);
		EnergyManager.FillEnergy();
		fuel.SendMessage("OnApplicationPause", true);
		// With full energy, the first argument sent is -2000 instead of a time.
		Assert.True(Logged(AppExit + "-2000, 172800"));
	}
}
