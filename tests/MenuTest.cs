/*
 * Tests the level-select tiles, the rate-us dialog, and the error screen. Levels builds a
 * Sniper3DLevelManager with one data entry and one window per lock flag, gives every TextMesh
 * field of each window a component, and steps once so Start fills them. Frames reads each window's
 * active, selected and inactive frames as letters. Dialogs slide between zero and Off through a
 * two-point position tween.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTest : GameTest
{
	/// <summary>
	/// This is the hidden position the dialogs slide to.
	/// </summary>
	static readonly Vector3 Off = new Vector3(0, 500, 0);

	static Sniper3DLevelWindow[] Levels(Constants.ModeType mode, params bool[] locked)
	{
		Add<EnergyManager>();
		var m = Add<Sniper3DLevelManager>();
		m.LevelInfo = m.gameObject.AddComponent<Sniper3DLevelInfo>();
		// Level i costs 100 × (i + 1) cash and 10 energy.
		m.LevelInfo._LevelData = locked.Select((l, i) => new Sniper3DLevelData { CashCost = 100 * (i + 1), EnergyCost = 10, Message1 = "Kill the boss", Title = "L" + i, IsLocked = l }).ToArray();
		m.LevelWindows = locked.Select((l, i) =>
		{
			var w = new GameObject("W" + i).AddComponent<Sniper3DLevelWindow>();
			w.transform.parent = m.transform;
			w.LevelID = i;
			w.ModeType = mode;
			foreach (var f in typeof(Sniper3DLevelWindow).GetFields().Where(f => f.FieldType == typeof(TextMesh)))
				f.SetValue(w, w.gameObject.AddComponent<TextMesh>());
			w.ActiveWindow = Inactive("A").transform;
			w.SelectedWindow = Inactive("S").transform;
			w.InActiveWindow = Inactive("I").transform;
			return w;
		}).ToArray();
		Host.Step();
		return m.LevelWindows;
	}

	static string Frames(Sniper3DLevelWindow[] ws)
	{
		// Each window becomes a string of the letters for its visible frames (A, S, I), and the
		// windows are joined with spaces.
		return string.Join(" ", ws.Select(w => (w.ActiveWindow.gameObject.activeSelf ? "A" : "") + (w.SelectedWindow.gameObject.activeSelf ? "S" : "") + (w.InActiveWindow.gameObject.activeSelf ? "I" : "")));
	}

	[Fact]
	public void LevelSelectFillsTilesAndAClickStartsTheLevel()
	{
		PlayerPrefs.SetInt("NumberOfMode1Levels", 2);
		var ws = Levels(Constants.ModeType.Mode1, false, false, true);
		var w = ws[1];
		// With two Mode1 levels cleared, the first window shows active, the second selected, and
		// the locked third inactive.
		Assert.Equal("A S I", Frames(ws));
		Assert.Equal(new[] { true, true, false }, ws.Select(x => x.IsActive));
		string msg = "Kill\nthe\nboss";
		// Window 1 costs 100 × 2 = 200, and its message is wrapped one word per line.
		Assert.Equal(new[] { "200", "200", "10", "10", msg, msg, "L1", "L1", "L1" },
			new[] { w.Cash1, w.Cash2, w.Energy1, w.Energy2, w.LevelMessage1, w.LevelMessage2, w.Title1, w.Title2, w.Title3 }.Select(t => t.text));

		ws[2].gameObject.SendMessage("OnLevelWindowClicked");
		// Clicking a locked window spends no energy and loads nothing.
		Assert.Equal(100f, EnergyManager.EnergyValue, 3);
		Assert.Equal("", Application.loadedLevelName);
		w.gameObject.SendMessage("OnLevelWindowClicked");
		// Selected_Level is the window's LevelID plus one.
		Assert.Equal(2, Constants.Selected_Level);
		Assert.Equal(90f, EnergyManager.EnergyValue, 3);
		Assert.Equal("Scene1", SwitchScreenScript.Target);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
	}

	[Fact]
	public void Mode2SelectsClearedPlusOneAndNoEnergyStartsNothing()
	{
		PlayerPrefs.SetInt("NumberOfMode2Levels", 1);
		SwitchScreenScript.Target = null;
		var ws = Levels(Constants.ModeType.Mode2, false, false, true);
		// With one Mode2 level cleared, the selection lands on the next window.
		Assert.Equal("A S I", Frames(ws));

		EnergyManager.SetEnergyValues(10);
		ws[0].gameObject.SendMessage("OnLevelWindowClicked");
		// Ten energy is not enough to start a level, so the click changes nothing.
		Assert.Equal(10f, EnergyManager.EnergyValue, 3);
		Assert.Null(SwitchScreenScript.Target);
		Assert.Equal("", Application.loadedLevelName);
	}

	static RateUsScript RateUs(MainMenu menu)
	{
		var r = Add<RateUsScript>();
		r.self = r.gameObject.AddComponent<AnimateTweenUsingPositionArray>();
		r.self.Positions = new[] { Vector3.zero, Off };
		Host.Step();
		// Input is blocked here so each test can check that closing the dialog unblocks it.
		menu.ignoreInput = true;
		return r;
	}

	[Fact]
	public void RateUsYesOpensTheStoreMarksRatedGivesCoinsAndHides()
	{
		var menu = Add<MainMenu>();
		var r = RateUs(menu);
		r.OnYes();
		Host.Step();
		Assert.False(menu.ignoreInput);
		// Yes opens the store page, marks the game rated, gives 30 coins, and slides the dialog to
		// Off.
		Assert.True(Logged("Application: OpenURL market://details?id=com.example.app"));
		Assert.True(PreferenceManager.HasRatedUs);
		Assert.Equal(30, Constants.getPlayerCoins());
		Assert.Equal(Off, r.transform.localPosition);
	}

	[Fact]
	public void RateUsMaybeOnlyHidesAndDontShowMarksRatedWithoutCoins()
	{
		var menu = Add<MainMenu>();
		var r = RateUs(menu);
		r.OnMayBe();
		Host.Step();
		// Maybe only closes the dialog; it neither marks the game rated nor gives coins.
		Assert.False(menu.ignoreInput || PreferenceManager.HasRatedUs);
		Assert.Equal(Off, r.transform.localPosition);

		r.transform.localPosition = Vector3.zero;
		menu.ignoreInput = true;
		r.OnDontShow();
		Host.Step();
		Assert.False(menu.ignoreInput);
		Assert.True(PreferenceManager.HasRatedUs);
		// Don't-show marks the game rated but gives no coins.
		Assert.Equal(0, Constants.getPlayerCoins());
		Assert.Equal(Off, r.transform.localPosition);
	}

	[Fact]
	public void ErrorScreenShowsMessageAndRetryRunsOnceThenHides()
	{
		var e = Add<ErrorScreenHandler>();
		e.gameObject.AddComponent<AnimateTweenUsingPositionArray>().Positions = new[] { Vector3.zero, Off };
		e.transform.localPosition = Off;
		var txt = e.gameObject.AddComponent<TextMesh>();
		// The private text field is set by reflection because the test has no other way to attach
		// it.
		typeof(ErrorScreenHandler).GetField("errorTxt", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(e, txt);
		int retries = 0;
		e.ShowErrorScreen("No connection", () => retries++);
		// 0.6 s is enough for the screen to slide from Off to zero and show the message.
		Host.Run(0.6f);
		Assert.Equal("No connection", txt.text);
		Assert.Equal(Vector3.zero, e.transform.localPosition);

		e.gameObject.SendMessage("ErrorRetryPressed");
		e.gameObject.SendMessage("ErrorRetryPressed");
		Host.Run(0.6f);
		// Two retry presses run the callback once, and the screen slides back to Off.
		Assert.Equal(1, retries);
		Assert.Equal(Off, e.transform.localPosition);
	}
}
