/*
 * Exercises pausing and quitting. Home, going to the background or refocusing pause a live run;
 * Continue resumes after a countdown; MainButton abandons the run without results. Escape's quit
 * dialog either pauses the run or, on Yes, saves and quits. A pause is checked by whether
 * GameData._OnceDistance grows over a wait.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Pause from AppQuit, continue, abandon; the quit dialog.
public class PauseQuitTests : Play
{
	/// <summary>
	/// Expects a fresh Boot: it waits on the menu, starts a run and taps BeginButton once it is up.
	/// </summary>
	string StartRun() { return Do("wait 3", "click BeginGame", "wait 1", "click GoFight", "wait 6", "click BeginButton", "wait 1"); }

	// The quit dialog's Yes (group 1) or No (group 2) button, as `show` tells where they are.
	string Gui(string shown, int button)
	{
		// Each group takes the two space-separated tokens after gui, so the returned text can be
		// replayed as a Do step.
		var m = Regex.Match(shown, @"quit dialog: gui (\S+ \S+) = Yes, gui (\S+ \S+) = No");
		Assert.True(m.Success, "no quit dialog");
		return "gui " + m.Groups[button].Value;
	}

	void AssertFrozen(float seconds)
	{
		float d = GameData._OnceDistance;
		Do("wait " + seconds);
		Assert.Equal(d, GameData._OnceDistance);
	}

	void AssertRuns()
	{
		float d = GameData._OnceDistance;
		Do("wait 0.5");
		// A gain of more than 5 in distance in half a second counts as running.
		Assert.True(GameData._OnceDistance > d + 5);
	}

	[Fact]
	public void HomePausesTheRunAndContinueResumesAfterTheCountdown()
	{
		Boot();
		StartRun();
		var s = Do("key Home", "show");
		Assert.Contains("PauseBoard: [ContinueButton] [MainButton]", s);
		Assert.Contains("TaskTipsLabel=\"Fly 1000 m in one run.\"", s);
		Assert.Contains("running, paused", s);
		AssertFrozen(2);
		s = Do("click ContinueButton", "wait 2.5", "show");
		Assert.DoesNotContain("PauseBoard", s);
		// At 2.5 seconds the countdown still shows and the game stays paused; by 3.1 seconds it
		// has ended.
		Assert.Contains("Countdown: Text=\"3 2 1\"", s);
		Assert.True(GameData._GamePause);
		s = Do("wait 0.6", "show");
		Assert.DoesNotContain("Countdown", s);
		Assert.False(GameData._GamePause);
		AssertRuns();
	}

	[Fact]
	public void GoingToTheBackgroundOrRefocusingPausesTheRun()
	{
		Boot();
		StartRun();
		Assert.Contains("PauseBoard: [ContinueButton] [MainButton]", Do("background", "show"));
		AssertFrozen(1);
		Do("click ContinueButton", "wait 3.1");
		AssertRuns();
		// Regaining focus also pauses a running game.
		Host.ApplicationFocus(true);
		Assert.Contains("PauseBoard: [ContinueButton] [MainButton]", Do("wait 0.1", "show"));
		AssertFrozen(1);
	}

	[Fact]
	public void MainButtonAbandonsTheRunForTheMenuWithoutResults()
	{
		Boot();
		StartRun();
		var s = Do("key Home", "click MainButton", "wait 3", "show");
		Assert.Contains("== Main (scene 2)", s);
		// The menu shows four points, one of them spent on the run, and no coins; no score or
		// distance is recorded.
		Assert.Contains("HpLabel=\"4\" MoneyLabel=\"0\"", s);
		Assert.Equal(0, Player.m_HighestScores);
		Assert.Equal(0, Player.m_TotalDistance);
	}

	[Fact]
	public void NoOnTheQuitDialogPausesALiveRun()
	{
		Boot();
		StartRun();
		var s = Do("key Escape", "show");
		Assert.True(GameData._GamePause);
		AssertFrozen(1);
		// While the dialog is up, taps go to it rather than the game; No then leaves the pause
		// board and removes the dialog's collider.
		Assert.Contains("the quit dialog covers the screen", Do("tap"));
		s = Do(Gui(s, 2), "show");
		Assert.DoesNotContain("quit dialog", s);
		Assert.Contains("PauseBoard: [ContinueButton] [MainButton]", s);
		Assert.Null(GameObject.Find("AppQuitCollider(Clone)"));
		Do("click ContinueButton", "wait 3.1");
		AssertRuns();
	}

	[Fact]
	public void QuitDialogNoGoesBackAndYesSavesLogsTheSessionAndQuits()
	{
		Boot();
		var s = Do("wait 3", "key Escape", "show");
		Assert.Contains("the quit dialog covers the screen", Do("click BeginGame"));
		s = Do(Gui(s, 2), "click BeginGame", "wait 1", "show");
		Assert.DoesNotContain("quit dialog", s);
		Assert.Contains("PreFightBoard", s);
		Assert.False(GameData._GamePause);
		Assert.False(Host.Quit);
		Player.m_Money = 77;
		s = Do("key Escape", "show");
		Do(Gui(s, 1));
		Assert.True(Host.Quit);
		// Yes writes the changed money and an end-game log carrying stopDate before quitting.
		Assert.Equal(77, PlayerPrefs.GetInt("m_Money"));
		Assert.Contains("stopDate", PlayerPrefs.GetString("m_EndGameLog"));
	}
}
