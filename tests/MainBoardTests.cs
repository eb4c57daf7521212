/*
 * Drives the main menu: its buttons open and close their boards, and hit points refill over time
 * with a countdown shown. Starting a run spends one point or, at zero, opens the hit-point shop.
 */
using System;
using Xunit;

public class MainBoardTests : Play
{
    [Fact]
    public void MainBoardButtonsOpenTheirBoards()
    {
        Boot(); Do("wait 3");
        Assert.Contains("Mask<mask>", Do("click RoleButton OnDown", "show"));
        Assert.DoesNotContain("Mask<mask>", Do("click RoleButton OnRelease", "show"));
        Assert.Contains("UnFinishBoard: Text=\"Coming soon\"", Do("click MailButton", "show"));
        Assert.DoesNotContain("Coming soon", Do("click OKbuttonUnFinishBoard", "show"));
        Do("click UrlButton");
        Assert.Contains("url play.cn", Heard);
        // Each entry is "button:title". For example, AddHpButton must open a board whose title
        // sprite is buyhp, and the menu board must stay gone until CloseButton brings it back.
        foreach (var b in new[] { "RoleButton:player", "PetButton:title", "AddDiamondButton:buy diamond", "AddHpButton:buyhp", "AddMoneyButton:buy coin" })
        {
            var s = Do("click " + b.Split(':')[0], "wait 1", "show");
            Assert.Contains("tittleSpr<" + b.Split(':')[1] + ">", s);
            Assert.DoesNotContain("MainGameBoard", s);
            Assert.Contains("MainGameBoard", Do("click CloseButton", "wait 1", "show"));
        }
    }

    [Fact]
    public void HpRefillsOverTimeAndGoFightCostsOne()
    {
        // Two points with the last run 680 seconds ago are expected to show as four, with three
        // minutes left to the next point.
        Start(p => { p.m_Hp = 2; p.m_LastGameTime = DateTime.Now.AddSeconds(-680); });
        var s = Do("show");
        Assert.Contains("Hp4<hp> [", s);
        Assert.Contains("HpLabel=\"4\"", s);
        Assert.Contains("LeftTimeLabel=\"体力+1 时间：3分", s);

        Boot(); s = Do("wait 3", "show");
        Assert.Contains("HpLabel=\"4\"", s);
        Assert.Contains("时间：3分", s);

        s = Do("click BeginGame", "wait 1", "click GoFight", "show");
        Assert.Contains("HpLabel=\"3\"", s);
        Assert.Contains("[GoFight (disabled)]", s);
        Assert.Equal(1, Player.m_PlayTimes);
        Assert.Contains("(scene 3)", Do("wait 3", "show"));
        Assert.Equal(3, Player.m_Hp);

        Start(p => { p.m_Hp = 4; p.m_LastGameTime = DateTime.Now; });
        // From four points, 300 seconds bring the fifth, and at five the countdown label is no
        // longer shown.
        s = Do("wait 300", "show");
        Assert.Contains("HpLabel=\"5\"", s);
        Assert.DoesNotContain("LeftTimeLabel", s);
    }

    [Fact]
    public void GoFightWithoutHpOpensTheHpShop()
    {
        Start(p => p.m_Hp = 0);
        var s = Do("click BeginGame", "wait 1", "click GoFight", "wait 1", "show");
        Assert.Contains("tittleSpr<buyhp>", s);
        Assert.DoesNotContain("PreFightBoard", s);
        Assert.Equal(0, Player.m_PlayTimes);
    }
}
