/*
 * Tests the static Constants helpers: text wrapping and the count-up animation, angle and mode
 * names, per-level score and cash with reset, the weapon cache and gun locks, coin and cash
 * balances, analytics event strings, and the tag-based scene lookups. Each test starts from the
 * state the GameTest constructor sets up, so balances, caches and flow strings begin empty. Time
 * only moves when Host.Run is called, so animated text is sampled at chosen points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ConstantsTest : GameTest
{
	[Fact]
	public void TextWrapCountUpAngleAndMode()
	{
		// With a width of 5, "bb" goes onto a second line even though "aa bb" is itself five
		// characters long.
		Assert.Equal("aa\nbb cc", Constants.ResolveTextSize("aa bb cc", 5));
		var txt = Add<TextMesh>();
		// The count runs on the MainMenu component that is passed in, going from 0 to 100 over 1
		// second.
		Constants.AnimateText(Add<MainMenu>(), txt, 0, 100, 1);
		Host.Run(0.5f);
		// Halfway through, the text only has to be between 30 and 70, so the easing curve is left
		// unpinned.
		Assert.InRange(int.Parse(txt.text), 30, 70);
		Host.Run(0.6f);
		// By 1.1 s, past the 1 s duration, the text must show exactly the target.
		Assert.Equal("100", txt.text);
		// Points (1,2) and (1,1) must give π/2, checked to 5 decimal places.
		Assert.Equal(Math.PI / 2, Constants.getAngle(new Vector2(1, 2), new Vector2(1, 1)), 5);
		Assert.Equal("Normal", Constants.GetMode());
		Constants.CurrentMode = Constants.ModeType.Mode2;
		Assert.Equal("Expert", Constants.GetMode());
	}

	[Fact]
	public void LongWordStaysWholeOnItsLineAndCountDownEndsOnTarget()
	{
		// A word longer than the width (seven letters against 4) is kept whole on its own line
		// rather than split.
		Assert.Equal("abcdefg\nhi", Constants.ResolveTextSize("abcdefg hi", 4));
		Assert.Equal("a\nbcdefg\nc", Constants.ResolveTextSize("a bcdefg c", 4));
		var txt = Add<TextMesh>();
		// Counting down must end exactly on 0 once the duration has passed.
		Constants.AnimateText(Add<MainMenu>(), txt, 100, 0, 1);
		Host.Run(1.1f);
		Assert.Equal("0", txt.text);
	}

	[Fact]
	public void LevelScoreFromKillsAndResetClearsFourCounters()
	{
		Constants.kill_count_soldier = 2;
		Constants.kill_count_rocket = Constants.kill_count_copCar = Constants.kill_count_copter = Constants.kill_count_tank = 1;
		// The score and cash for these kill counts are pinned to exact values, so any change to
		// the per-kill weights shows up here.
		Assert.Equal(38, Constants.getLevelKP());
		Assert.Equal(590, Constants.getLevelCash());
		Constants.killBonus = Constants.currentCash = Constants.stageBonus = 5;
		Constants.isGameOver = LMC.gameplayOver = true;
		Constants.reset();
		// After reset the same queries give 20 and 365, which pins exactly which counters reset
		// changes.
		Assert.Equal(20, Constants.getLevelKP());
		Assert.Equal(365, Constants.getLevelCash());
		Constants.kill_count_tank = 0;
		Assert.Equal(0, Constants.killBonus + Constants.currentCash + Constants.stageBonus);
		Assert.False(Constants.isGameOver || LMC.gameplayOver);
	}

	[Fact]
	public void WeaponCacheFindsAndUnlocksGuns()
	{
		var gun = new WeaponInfo { id = 5 };
		// Gun 3 is given count 1 and is reported unlocked with no set call, while gun 5 keeps the
		// default count.
		Constants.CachedServerData_Weapons = new List<WeaponInfo> { new WeaponInfo { id = 3, count = 1 }, gun };
		Assert.Same(gun, Constants.GetWeaponInfo(5));
		Assert.False(Constants.getIsGunUnLocked(5));
		Constants.setIsGunUnLocked(5, true);
		Assert.True(Constants.getIsGunUnLocked(5));
		// Unlocking gun 5 does not affect gun 3, which stays unlocked.
		Assert.True(Constants.getIsGunUnLocked(3));
	}

	[Fact]
	public void GunOneIsAlwaysUnlockedAndUnknownOrUncachedGunsAreLocked()
	{
		// Gun 1 counts as unlocked even when there is no cache at all.
		Assert.True(Constants.getIsGunUnLocked(1));
		Assert.False(Constants.getIsGunUnLocked(5));
		Assert.Null(Constants.GetWeaponInfo(5));
		// Setting a lock with no cache does not throw.
		Constants.setIsGunUnLocked(5, true);
		Constants.CachedServerData_Weapons = new List<WeaponInfo> { new WeaponInfo { id = 5, count = 1 } };
		// An id missing from a non-empty cache is locked, and looking it up returns null.
		Assert.False(Constants.getIsGunUnLocked(7));
		Assert.Null(Constants.GetWeaponInfo(7));
	}

	[Fact]
	public void CoinsAndCashGoThroughServerPreferenceAndTheGangRecord()
	{
		// Constants and ServerPreference share one gold balance: 50 + 10 = 60.
		Constants.incrementPlayerCoins(50);
		ServerPreference.AddGold(10);
		Assert.Equal(60, Constants.getPlayerCoins());
		Constants.decrementPlayerCoins(20);
		// After 60 - 20, the gang record's gold field holds 40.
		Assert.Equal(40, Constants.CachedServerData_GangBO.gold);
		Constants.incrementPlayerCash(100);
		ServerPreference.AddCash(5);
		Constants.decrementPlayerCash(30);
		// Cash follows the same shared path: 100 + 5 - 30 = 75.
		Assert.Equal(75, Constants.getPlayerCash());
		Constants.setPlayerCoins(7);
		Constants.setPlayerCash(8);
		Assert.Equal(7, ServerPreference.GetGold());
		Assert.Equal(8, Constants.CachedServerData_GangBO.CashInHand);
	}

	[Fact]
	public void DecrementIsNotClampedAndCashWithoutRecordIsIgnored()
	{
		// With no gang record, setPlayerCash changes nothing. The -25 below is 0 - 25, not 5 - 25.
		Constants.setPlayerCash(5);
		Assert.Null(Constants.CachedServerData_GangBO);
		// Neither decrement stops at zero; both balances go negative.
		Constants.decrementPlayerCoins(15);
		Constants.decrementPlayerCash(25);
		Assert.Equal(-15, Constants.getPlayerCoins());
		Assert.Equal(-25, Constants.getPlayerCash());
	}

	[Fact]
	public void EventFlowIsSentToAnalytics()
	{
		// Each call must produce a "GAManager: LogDesignEvent" line with its string, and this is
		// checked in the loop below.
		Constants.LogGAEvent("Shop");
		string s = "Menu";
		Constants.AppendAndLog(ref s, ":Play");
		// ":Win" is appended only because s already contains "Play".
		Constants.AppendIfContainsAndLog(ref s, ":Win", "Play");
		Constants.EventFlowString = "Flow:End";
		Constants.ReportEventFlowString();
		Assert.Equal("Menu:Play:Win", s);
		foreach (string e in new[] { "Shop", "Menu:Play", "Menu:Play:Win", "Flow:End" })
			Assert.True(Logged("GAManager: LogDesignEvent " + e), e);
	}

	[Fact]
	public void AppendOnlyOnceAndNeedsRootAndColonFlowIsNotSent()
	{
		string s = "Menu:Play";
		// Appending a suffix the string already holds leaves it unchanged and logs nothing.
		Constants.AppendAndLog(ref s, ":Play");
		// The required fragment "Store" is missing, so nothing is appended.
		Constants.AppendIfContainsAndLog(ref s, ":Win", "Store");
		// A flow string that starts with a colon is not reported.
		Constants.EventFlowString = ":Flow";
		Constants.ReportEventFlowString();
		Assert.Equal("Menu:Play", s);
		Assert.False(Logged("LogDesignEvent"));
		Assert.False(Logged(":Flow"));
	}

	[Fact]
	public void SceneLookupsFindHudStoreAndContainerSound()
	{
		var hud = Add<HudScript>("Hud");
		var store = Add<NewStoreScript>("Store");
		var box = new GameObject("Box");
		// The audio lookup finds its container by this tag, then finds the child by name.
		box.tag = "SoundContainer";
		var shot = Add<AudioSource>();
		shot.name = "Shot";
		shot.transform.parent = box.transform;
		Assert.Same(hud, Constants.getHud());
		Assert.Same(store, Constants.getStore());
		Assert.Same(shot, Constants.getAudioFromContainer("Shot"));
	}

	[Fact]
	public void MissingContainerOrChildThrows()
	{
		// A missing container throws, and so does a container without the named child.
		Assert.Throws<NullReferenceException>(() => Constants.getAudioFromContainer("Shot"));
		new GameObject("Box").tag = "SoundContainer";
		Assert.Throws<NullReferenceException>(() => Constants.getAudioFromContainer("Shot"));
	}
}
