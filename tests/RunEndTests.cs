/*
 * Plays whole runs to their end through typed commands and checks the revive board, the diamond
 * cost of reviving, the results board and the saved totals. Each test starts from saved progress
 * and enters a run with chosen pre-fight items. Kill then lets enemies reach the player, and Die
 * waits for the revive board after it. Until polls the game in half-second steps. GameData and
 * PlayerData statics shared with the game are read directly to check state that the board text
 * does not show.
 */
using System;
using UnityEngine;
using Xunit;

// The items bought before the run, death, revive and the results.
public class RunEndTests : Play
{
	// Starts with saved progress, picks items on the pre-fight board (PreFightItemN) and starts the run.
	string Run(Action<PlayerData> saved, params int[] items)
	{
		Start(saved);
		Do("click BeginGame", "wait 1");
		// Each item index clicks one board button in argument order, e.g. items 3 and 4 click
		// PreFightItem3 and then PreFightItem4.
		foreach (var i in items) Do("click PreFightItem" + i, "wait 1");
		// Do clears the writer first, so the returned text covers only this last call and drops
		// the earlier board output.
		return Do("click GoFight", "wait 6", "click BeginButton", "wait 0.1", "show");
	}

	/// <summary>
	/// Reads whether the revive board's object is active rather than parsing board text.
	/// </summary>
	static bool ReviveUp { get { return ReviveManager.getInstance().m_Board.gameObject.activeSelf; } }

	void Until(Func<bool> done, string what)
	{
		// Allows at most 120 waits of 0.5 s, about 60 s of game time, before the assert fails with
		// the given message.
		for (int i = 0; i < 120 && !done(); i++) Do("wait 0.5");
		Assert.True(done(), what);
	}

	// Lets enemies meet the player, as the level places them, once nothing protects it.
	void Kill()
	{
		// && binds tighter than ||, so this reads (all three flags clear) || already dead.
		Until(() => !GameData._NoEnemys && !GameData._BeginRunning && !GameData._DeadNexgRunning || PlayerBase.F_Die, "the player stayed invincible");
		// Places up to 40 enemies, each followed by half a second, and stops as soon as the player
		// dies or the game is lost.
		for (int i = 0; i < 40 && !PlayerBase.F_Die && !GameData._GameLose; i++) Enemy();
	}

	string Die()
	{
		Kill();
		Until(() => ReviveUp, "the revive board never opened");
		return Do("show");
	}

	[Fact]
	public void DeathOpensTheReviveBoardAndGivingUpCreditsTheResults()
	{
		Run(p => p.m_Money = 100);
		Do("wait 3");
		var s = Die();
		// On a fresh save, the run's score beats the stored best, so the tip praises a new best
		// instead of giving the points still needed.
		Assert.Contains("ReviveBoard: [ReviveButton] [GiveUpButton] TipsLabel=\"A new best score!\"", s);
		// Three revives remain at first, priced at 20 diamonds, the same amount the next test
		// subtracts for each revive.
		Assert.Contains("ReviveLabel=\"Revives left: 3\" DiamondsLabel=\"X20\"", s);
		Assert.Contains("paused, lost", s);
		// These values are captured before giving up, so the results board and the saved totals
		// can be compared with the run's own numbers.
		int mark = Loop.CalculateGameTotalMark(), golds = Loop.CalculateGameTotalGolds(), meters = (int)GameData._OnceDistance;
		Assert.True(golds > 0);
		s = Do("click GiveUpButton", "wait 1", "show");
		Assert.Contains("BalanceBoard: [BackButton] [RankButton] SorceLabel=\"" + mark + "\" DistanceLabel=\"" + meters + "\" GoldLabel=\"" + golds + "\"", s);
		Assert.DoesNotContain("ReviveBoard", s);
		// Giving up adds the run's gold to the 100 coins saved before it, e.g. 37 gold gives 137.
		Assert.Equal(100 + golds, Player.m_Money);
		Assert.Equal(mark, Player.m_HighestScores);
		Assert.Equal(mark, Player.m_LastSroce);
		Assert.Equal(meters, Player.m_TotalDistance);
		Assert.Equal(mark, Player.m_EveryDayBestScoreList[0].m_Score);
		Assert.Contains("stopDate", PlayerPrefs.GetString("m_EndGameLog"));
		s = Do("click BackButton", "wait 5", "show");
		Assert.Contains("== Main (scene 2)", s);
		Assert.Contains("MoneyLabel=\"" + (100 + golds) + "\"", s);
	}

	[Fact]
	public void RevivingCostsDiamondsAndContinuesUntilNoRevivesAreLeft()
	{
		Run(p => p.m_Diamonds = 70);
		// left is the count the board should report, going 3, 2, 1.
		for (int left = 3; left > 0; left--)
		{
			Assert.Contains("Revives left: " + left, Die());
			Do("click ReviveButton", "wait 0.1");
			Assert.False(ReviveUp);
			Assert.False(GameData._GameLose || GameData._GamePause);
			// Each revive costs 20 diamonds: 70 − 20 = 50 after the first and 70 − 60 = 10 after
			// the third, so the last Die runs with 10 diamonds and no revives left.
			Assert.Equal(70 - 20 * (4 - left), Player.m_Diamonds);
			Assert.Equal(left - 1, Player.m_ReviveTimes);
			float d = GameData._OnceDistance;
			Do("wait 1");
			// The distance must rise by more than 10 within a second, showing that the run goes on
			// after the revive.
			Assert.True(GameData._OnceDistance > d + 10);
		}
		// After the paid revives, the consume log holds goods id 7001.
		Assert.Contains("\"goodsId\":7001", PlayerPrefs.GetString("m_ConsumeLog"));
		var s = Die();
		// With no revives left, the button is shown disabled and an UnRevive sprite marked
		// no_revive appears.
		Assert.Contains("[ReviveButton (disabled)]", s);
		Assert.Contains("UnRevive<no_revive>", s);
		Assert.Contains("Revives left: 0", s);
	}

	[Fact]
	public void TooFewDiamondsAsksBillingAndDoesNotRevive()
	{
		// 19 diamonds is one short of the 20-diamond price.
		Run(p => p.m_Diamonds = 19);
		Die();
		Do("click ReviveButton", "wait 1");
		// Billing is asked for the pay index of the second diamond shop entry, as recorded through
		// Host.
		Assert.Contains("pay " + ShopData.m_DiamondShopList[1].m_PayIndex, Heard);
		// Nothing changes: the board stays up, the game stays lost, and the diamonds and revive
		// count are untouched.
		Assert.True(ReviveUp);
		Assert.True(GameData._GameLose);
		Assert.Equal(19, Player.m_Diamonds);
		Assert.Equal(3, Player.m_ReviveTimes);
	}

	[Fact]
	public void StartingShieldTakesTheFirstEnemy()
	{
		// Item 9 shows icon item_5109, and the 5 saved diamonds fall to 0.
		var s = Run(p => p.m_Diamonds = 5, 9);
		Assert.Contains("UsedItemIcon<item_5109>", s);
		Assert.Equal(0, Player.m_Diamonds);
		Assert.True(GameData._Shell);
		Enemy();
		// The first enemy uses up the shell, counts as eaten, and the player survives.
		Assert.False(GameData._Shell);
		Assert.True(GameData._OnceEatAllEnemysCount > 0);
		Assert.False(GameData._GameLose || PlayerBase.F_Die);
	}

	// Sprint at the start, sprint on after death, then the results (a lower score than the best; the 500 m task met).
	[Fact]
	public void StartAndDeathSprintsCarryTheRunAndTheResultsCompleteTheTaskMet()
	{
		// The saved best of 99999 stays above this run's score, as checked below, and task round 1
		// is set for the 500 m task. Items 3 and 4 give the start and death sprints.
		var s = Run(p => { p.m_Money = 1000; p.m_Diamonds = 10; p.m_HighestScores = 99999; p.m_GrowTaskIndex = 1; }, 3, 4);
		Assert.Contains("UsedItemIcon<item_5103>", s);
		// The maps are cleared so that only the enemies Kill places reach the player.
		ClearMaps();
		Assert.True(GameData._BeginRunning);
		Until(() => !GameData._BeginRunning, "the starting sprint never ended");
		// The starting sprint must have carried the run past 300 m, and _NoEnemys still holds
		// right after it.
		Assert.True(GameData._OnceDistance > 300);
		Assert.True(GameData._NoEnemys);
		Kill();
		Assert.Contains("UsedItemIcon<item_5104>", Do("wait 1.5", "show"));
		// After the death, the death sprint runs instead of the revive board opening.
		Assert.True(GameData._DieRunning);
		Assert.False(ReviveUp);
		s = Die();
		// The death sprint must have added more than 200 m, counted from _RunningStartMeters.
		Assert.True(GameData._OnceDistance - GameData._RunningStartMeters > 200);
		// The tip gives the gap to the best, e.g. a mark of 1234 reads "Only 98765 more points".
		Assert.Contains("Only " + (99999 - Loop.CalculateGameTotalMark()) + " more points to beat your best score!", s);
		int mark = Loop.CalculateGameTotalMark();
		Do("click GiveUpButton", "wait 1");
		// The best stays 99999 while the last score records this run.
		Assert.Equal(99999, Player.m_HighestScores);
		Assert.Equal(mark, Player.m_LastSroce);
		// Bronze finishes while gold still waits, and one task is counted as finished.
		Assert.Equal(TASKSTATE.finish, Player.m_GrowBronzeTaskState);
		Assert.Equal(TASKSTATE.wait, Player.m_GrowGoldTaskisState);
		Assert.Equal(1, Player.m_FinishTaskNum);
	}

	// Leaving a run shows the loading overlay, the menu plays its music again, results → Rank asks a name.
	[Fact]
	public void LeavingARunShowsLoadingThenMenuMusicAndResultsRankAsksAName()
	{
		Run(p => { });
		// Home and then MainButton leave the run, and the loading overlay shows within the same
		// step.
		Assert.Contains("LoadingObj: Text=\"Loading...\"", Do("key Home", "click MainButton", "show"));
		// Cleared so that only the sounds of the return to the menu are checked.
		Heard.Clear();
		Do("wait 3");
		Assert.Contains("music u_bgm", Heard);
		Do("click BeginGame", "wait 1", "click GoFight", "wait 6", "click BeginButton", "wait 0.1");
		Die();
		// Rank on the results board opens the board that asks for the player's name.
		Assert.Contains("CreatePlayerBoard: [OKButton] [CloseButton]", Do("click GiveUpButton", "wait 1", "click RankButton", "wait 3", "show"));
	}

	[Fact]
	public void RelayGoesOnWithAnotherRoleOnce()
	{
		Run(p => p.m_Diamonds = 20, 5);
		// Item 5 must set a nonzero next-role ID for the relay.
		int next = GameData._Item_DeadNextPlayerID;
		Assert.NotEqual(0, next);
		Kill();
		// This is the score before the relay, which must not drop after the role change.
		int mark = GameData._OnceGameMark;
		Until(() => GameData._HasDeadNextRunning, "no relay");
		var s = Do("wait 0.5", "show");
		// The relay swaps in the new role and the run keeps going without being lost. The Die call
		// afterwards expects the revive board, so the relay works only once.
		Assert.Equal(next, Loop.PlayerID);
		Assert.Contains("UsedItemIcon<item_5105>", s);
		Assert.Contains("player " + Loop.PlayerPrefabName + "(Clone)", s);
		Assert.Contains("running", s);
		Assert.DoesNotContain("lost", s);
		Assert.True(GameData._OnceGameMark >= mark);
		Die();
	}
}
