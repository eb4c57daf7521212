/*
 * Drives the game through UI commands and checks each paid product twice. First with billing
 * unpaid: the "pay N" request is heard, but neither the player data nor the shown labels change.
 * Then with Host.BillingPaid set: the purchase is credited. Each test sets BillingPaid back to
 * false right after its paid step, so any later Boot or test runs unpaid. Player fields are
 * asserted next to the "show" text, so a change shown on screen but not kept in the data also
 * fails.
 */
using System;
using UnityEngine;
using Xunit;

// The billing answer reaches the game (unpaid by default; paid only where a test sets Host.BillingPaid).
public class BillingTests : Play
{
    [Fact]
    public void DiamondPackIsCreditedOnlyWhenPaid()
    {
        Boot();
        var s = Do("wait 3", "click AddDiamondButton", "wait 1", "click DiamondItem(Clone)#2", "wait 1", "show");
        Assert.Contains("pay 2", Heard);
        Assert.Contains("DiamondLabel=\"0\"", s);
        Assert.Equal(0, Player.m_Diamonds);

        Host.BillingPaid = true;
        Assert.Contains("DiamondLabel=\"130\"", Do("click DiamondItem(Clone)#2", "wait 1", "show"));
        Host.BillingPaid = false;
        // A fresh Boot reloads saved data, so the label still reading 130 after it checks that the
        // paid credit was saved, not only shown.
        Boot();
        Assert.Contains("DiamondLabel=\"130\"", Do("wait 3", "show"));
    }

    [Fact]
    public void PaidVipGivesItsGiftsThenDailyDiamondsOnceADay()
    {
        Boot();
        var s = Do("wait 3", "click VipButton", "wait 1", "click BuyVipButton", "wait 1", "show");
        Assert.Contains("pay 10", Heard);
        Assert.Contains("VipBoard: [BuyVipButton]", s);
        Assert.Equal(0, Player.m_Vip);
        Assert.Equal(0, Player.m_Diamonds + Player.m_Money);

        Host.BillingPaid = true;
        s = Do("click BuyVipButton", "wait 1", "click CloseButton", "wait 1", "click VipButton", "wait 1", "show");
        Host.BillingPaid = false;
        Assert.Equal(1, Player.m_Vip);
        Assert.Contains("VipBadge<hao>", s);
        // Buying VIP credits its gifts at once: 10 diamonds, 5 hp and 3000 money from a zero
        // start. The disabled GetButton shows that the day's reward is already marked as taken.
        Assert.Contains("DiamondLabel=\"10\" HpLabel=\"5\" MoneyLabel=\"3000\"", s);
        Assert.Contains("[GetButton (disabled)]", s);
        Assert.Contains("already collected", s);

        // Moving the reward date back one day and saving makes the next Boot offer the daily
        // reward again. The diamonds going from 10 to 20 traces one daily gift of 10, after which
        // the button is disabled again.
        Player.m_GetVipRewardDate = DateTime.Now.AddDays(-1).ToString("yyyy-M-d");
        Player.SaveData();
        Boot();
        s = Do("wait 3", "click VipButton", "wait 1", "click GetButton", "wait 1", "show");
        Assert.Contains("DiamondLabel=\"20\"", s);
        Assert.Contains("[GetButton (disabled)]", s);
    }

    [Fact]
    public void PaidActivationLiftsTheGateAfterTheFreePlays()
    {
        // Starting with the play count already at the limit makes the first GoFight hit the
        // activation gate instead of starting a run.
        Start(p => p.m_PlayTimes = GameConfig.ActivetionTimesLimte);
        var s = Do("click BeginGame", "wait 1", "click GoFight", "wait 1", "click OKActivationbutton", "wait 1",
            "click CancelActivationbutton", "wait 1", "click GoFight", "wait 3", "show");
        Assert.Contains("pay 5", Heard);
        Assert.Contains("ActiveBoard: Text=\"Activate the full game to keep playing\"", s);
        // After the unpaid attempt the game stays on scene 2 and hp stays at 5. The paid path is
        // the one that reaches scene 3.
        Assert.Contains("(scene 2)", s);
        Assert.Equal(0, Player.m_Actived);
        Assert.Equal(5, Player.m_Hp);

        Host.BillingPaid = true;
        Do("click OKActivationbutton", "wait 1", "click CancelActivationbutton", "wait 1");
        Host.BillingPaid = false;
        Assert.Equal(1, Player.m_Actived);
        Assert.Contains("(scene 3)", Do("click GoFight", "wait 3", "show"));
    }

    [Fact]
    public void PaidMoneyReviveRevivesWithoutDiamonds()
    {
        Boot();
        Do("wait 3", "click BeginGame", "wait 1", "click GoFight", "wait 6", "click BeginButton", "wait 0.1");
        // The price is set before the board opens; 600 is shown as "Revive for 6 yuan".
        ShopData.m_GameReviveRMB = 600;
        var board = ReviveManager.getInstance().m_Board.gameObject;
        // Enemies are sent until the revive board opens, capped at 40. If the board never opens,
        // the asserts below fail instead of the loop running forever.
        for (int i = 0; i < 40 && !board.activeSelf; i++) Enemy();
        var s = Do("show", "click ReviveButton", "wait 1", "show");
        Assert.Contains("RMBTipsLabel=\"Revive for 6 yuan\"", s);
        Assert.Contains("pay 4", Heard);
        Assert.True(board.activeSelf);
        Assert.True(GameData._GameLose);
        Assert.False(AppQuit.ReviveSDKShow);

        Host.BillingPaid = true;
        s = Do("click ReviveButton", "wait 0.1", "show");
        Host.BillingPaid = false;
        Assert.False(board.activeSelf);
        Assert.Contains("running", s);
        Assert.DoesNotContain("lost", s);
        Assert.Equal(0, Player.m_Diamonds);
        // A paid revive uses up one allowed revive but no diamonds.
        Assert.Equal(ShopData.m_GameReviveTimesLimt - 1, Player.m_ReviveTimes);
        Assert.False(AppQuit.ReviveSDKShow);
    }
}
