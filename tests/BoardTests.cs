/*
 * Opens the game's boards through UI commands and checks their shown text, the player data they
 * change, and the sounds and effects recorded in Heard. Most runs go "offline on" and dismiss the
 * network-error dialog before clicking anything. Tests that need a given save state set Player
 * fields, call SaveData and Boot again, so the next launch starts from that state.
 */
using System.Text;
using Xunit;

public class BoardTests : Play
{
    [Fact]
    public void VipOfferIsShownToANonVipPlayerAndCloses()
    {
        Boot();
        var shown = Do("offline on", "wait 3", "click VipButton", "wait 1", "show");
        Assert.Contains("VipTipsLabel=\"VIP: everything at 8/10 of the price, and 10 diamonds every day for 30 days.\" VipCostLabel=\"10\"", shown);
        Assert.Contains("VipItem1: Icon<coin> NumLabel=\"X3000\"", shown);
        Assert.DoesNotContain("VipGetRewardBoard", shown);

        shown = Do("click VipBoard/CloseButton", "wait 1", "show");
        Assert.DoesNotContain("VipBoard", shown);
        Assert.Equal(0, Player.m_Vip);
    }

    [Fact]
    public void SecretShopOnTheThirdLoginSellsGoodsNotOwnedAndRerollsForDiamonds()
    {
        Boot();
        Assert.DoesNotContain("SecretShopBoard", Do("offline on", "wait 3", "click OKbuttonNetErrorWithLogin", "wait 1", "show"));
        // After one boot, setting the count to 2 and saving makes the next Boot the third login,
        // the one on which the secret shop opens. Role 1011 is marked owned, so the offers below
        // must skip it, and 500 diamonds pay for the rerolls.
        Player.m_LoginTimes = 2;
        Player.m_Diamonds = 500;
        Player.m_HaveRoleList.Add(1011);
        Player.SaveData();

        Boot();
        var shown = Do("offline on", "wait 3", "click OKbuttonNetErrorWithLogin", "wait 1", "show");
        Assert.Equal(3, Player.m_LoginTimes);
        Assert.Contains("SecretItem2: [SecretBuyButton#2] Icon<item_5107> TypeSpr<ribbon_tool> NormalCostTypeSpr<coin 1> RealCostTypeSpr<diamond 1> NormalCostLabel=\"400\" RealCostLabel=\"3\" NameLabel=\"Magnet\"", shown);

        shown = Do("click RefreshButton", "wait 1", "show");
        // One reroll costs 10 diamonds: 500 becomes 490.
        Assert.Contains("DiamondLabel=\"490\"", shown);
        Assert.Contains("SecretItem1: [SecretBuyButton#1] Icon<role_1012> TypeSpr<ribbon_player>", shown);
        Assert.Contains("Icon<item_5109>", shown);

        shown = Do("click SecretBuyButton#1", "wait 1", "show");
        // Buying the role in slot 1 takes 90 more (490 to 400) and adds it to the owned roles. Its
        // row stays on the board without a buy button.
        Assert.Contains("DiamondLabel=\"400\"", shown);
        Assert.Contains(1012, Player.m_HaveRoleList);
        Assert.Contains("SecretItem1: Icon<role_1012>", shown);

        var offered = new StringBuilder();
        for (int i = 0; i < 20; i++) offered.Append(Do("click RefreshButton", "wait 0.1", "show"));
        // Twenty more rerolls at 10 each bring 400 down to 200. Across all of them, neither owned
        // role (1011 bought before, 1012 just bought) is ever offered.
        Assert.Equal(200, Player.m_Diamonds);
        Assert.DoesNotContain("role_1011", offered.ToString());
        Assert.DoesNotContain("role_1012", offered.ToString());

        Assert.DoesNotContain("SecretShopBoard", Do("click SecretShopBoard/CloseButton", "wait 1", "show"));
    }

    [Fact]
    public void LaterLoginsOfferTheSecretShopByChance()
    {
        Boot();
        Do("wait 1");
        Player.m_LoginTimes = 3;
        Player.SaveData();
        // The value is set after each Boot, which reloads UiProperties. The assert expects the
        // board with 0 and no board with 100.
        foreach (var prob in new[] { 100, 0 })
        {
            Boot();
            UiProperties.SecretShopShowProb = prob;
            var shown = Do("offline on", "wait 3", "click OKbuttonNetErrorWithLogin", "wait 1", "show");
            Assert.Equal(prob == 0, shown.Contains("SecretShopBoard"));
        }
    }

    [Fact]
    public void SettingsTogglesAreSavedAndHonouredAndFeedbackNeedsText()
    {
        Boot();
        var shown = Do("offline on", "wait 3", "click OKbuttonNetErrorWithLogin", "wait 1", "click SetGameButton", "wait 1", "show");
        Assert.Contains("MusicButton: [MusicButton] On<mark>", shown);
        Assert.Contains("music u_bgm", Heard);
        Heard.Clear();
        shown = Do("click MusicButton", "wait 1", "click SoundButton", "wait 1", "click ShockButton", "wait 1", "show");
        Assert.DoesNotContain("On<mark>", shown);
        // The order matters: only the click of the music toggle is heard, because sound is
        // switched off by the next click. All three flags read 1 once switched off.
        Assert.Equal(new[] { "sound S_Water" }, Heard);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Player.m_OpenMuisc, Player.m_OpenSound, Player.m_OpenShock });

        // Sending with an empty feedback field leaves the board open; after text is typed, Send
        // closes it.
        Assert.Contains("[SendButton]", Do("click FeedButton", "wait 1", "click SendButton", "wait 1", "show"));
        Assert.DoesNotContain("FeedBackBoard", Do("type FeedLabel Great game", "click SendButton", "wait 1", "show"));

        Boot();
        Heard.Clear();
        Do("offline on", "wait 3", "click OKbuttonNetErrorWithLogin", "wait 1", "click BeginGame", "wait 1", "click GoFight", "wait 5",
            "click BeginButton", "wait 1");
        Enemy();
        shown = Do("wait 3", "show");
        Assert.Contains("ReviveBoard", shown);
        // After a reboot the saved toggles still hold: the run reaches the revive board with no
        // music, sound or vibration recorded. The camera shake is still recorded, since it is not
        // one of the toggled effects.
        Assert.Contains("shake Main Camera", Heard);
        Assert.DoesNotContain(Heard, h => h.StartsWith("music") || h.StartsWith("sound") || h == "vibrate");
    }
}
