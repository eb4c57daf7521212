/*
 * Covers the boards reached from the main screen: pre-run items bought or picked from stock, the
 * lucky item and pet draws, task gifts and skips, the egg machine, the music switch, and how the
 * chosen loadout and free role and pet reach the run. Each test seeds the player, clicks through
 * the boards, and checks both the shown text and the player's fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuPartsTests : Play
{
    /// <summary>
    /// The list is zero-based while board names count from one, so Item(7) reads index 6.
    /// </summary>
    static PreFightItem Item(int n) { return PreFightManager.getInstance().m_Board.m_PreFightItemObjList[n - 1]; }

    [Fact]
    public void BeginGameListsItemsWithPricesAndPicksAnOwnedOneFree()
    {
        // Owning two of 5107 makes item 7 selectable without charge: money stays at 1000 and
        // nothing goes into the pre-buy list.
        Start(p => { p.m_ItemDic[5107] = 2; p.m_Money = 1000; });
        var s = Do("click BeginGame", "wait 1", "show");
        Assert.Contains("PreFightBoard", s);
        Assert.Contains("PreFightItem1: price=500 coins", s);
        Assert.Contains("PreFightItem4: price=10 diamonds", s);
        s = Do("click PreFightItem7", "wait 1", "show");
        Assert.True(Item(7).isSeclect);
        Assert.Equal(1000, Player.m_Money);
        Assert.Empty(PreFightManager.getInstance().m_PreBuyItemList);
        Assert.Contains("CostLabel=\"400\"", s);
    }

    [Fact]
    public void PreBuyingChargesUnpickingRefundsAndTooLittleShowsTheTips()
    {
        // 500 coins exactly pay item 1's listed price of 500, leaving zero; a second click undoes
        // the pick and refunds the coins.
        Start(p => p.m_Money = 500);
        Do("click BeginGame", "wait 1", "click PreFightItem1", "wait 1");
        Assert.Equal(0, Player.m_Money);
        Assert.Equal(new List<int> { 5101 }, PreFightManager.getInstance().m_PreBuyItemList);
        Do("click PreFightItem1", "wait 1");
        Assert.False(Item(1).isSeclect);
        Assert.Equal(500, Player.m_Money);
        Assert.Empty(PreFightManager.getInstance().m_PreBuyItemList);
        // The player has no diamonds here, so item 4 at 10 diamonds stays unpicked and the tip
        // shows.
        var s = Do("click PreFightItem4", "wait 1", "show");
        Assert.False(Item(4).isSeclect);
        Assert.Contains("Not enough diamonds", s);
    }

    [Fact]
    public void LuckyItemAndLuckyPetAreBoughtAndShown()
    {
        Start(p => { p.m_Money = 1000; p.m_Diamonds = 15; });
        // The lucky item costs all 1000 coins and the lucky pet all 15 diamonds; each result is an
        // index into its list, and the board shows that entry's icon.
        var s = Do("click BeginGame", "wait 1", "click PreFightItem11", "wait 1", "click BuyButton", "wait 1", "show");
        Assert.Equal(0, Player.m_Money);
        Assert.InRange(Player.m_LuckItem, 0, ItemData.ConcealItemList.Count - 1);
        Assert.Contains("LuckIcon<" + ItemData.ConcealItemList[Player.m_LuckItem].m_IconName + ">", s);
        s = Do("click PreFightItem12", "wait 1", "click BuyButton", "wait 1", "show");
        Assert.Equal(0, Player.m_Diamonds);
        Assert.InRange(Player.m_LuckPet, 0, ShopData.m_PetShopList.Count - 1);
        Assert.Contains("LuckIcon<" + ShopData.m_PetShopList[Player.m_LuckPet].m_IconName + ">", s);
    }

    [Fact]
    public void TheLuckyDrawCanGiveEveryHiddenItemAndEveryPet()
    {
        Start(p => { p.m_Money = 100000; p.m_Diamonds = 1000; });
        var items = new HashSet<int>();
        var pets = new HashSet<int>();
        Do("click BeginGame", "wait 1", "click PreFightItem11", "wait 1");
        // Thirty draws per list are expected to reach every entry; the clicks have no waits
        // between them.
        for (int i = 0; i < 30; i++) { Do("click BuyButton"); items.Add(Player.m_LuckItem); }
        Do("click PreFightItem12", "wait 1");
        for (int i = 0; i < 30; i++) { Do("click BuyButton"); pets.Add(Player.m_LuckPet); }
        Assert.Equal(ItemData.ConcealItemList.Count, items.Count);
        Assert.Equal(ShopData.m_PetShopList.Count, pets.Count);
    }

    [Fact]
    public void TaskGiftIsRefusedBeforeItsTierAndClaimedAtIt()
    {
        Start(p => p.m_FinishTaskNum = 2);
        var s = Do("click GiftButton", "wait 1", "show");
        // The first tier needs three finished tasks, so at 2 the board shows "2/3" and no claim
        // button.
        Assert.Contains("\"2/3\"", s);
        Assert.DoesNotContain("[GetButton]", s);
        Player.m_FinishTaskNum = 3;
        s = Do("click CloseButton", "wait 1", "click GiftButton", "wait 1", "click GetButton", "wait 1", "show");
        Assert.Equal(20, Player.m_Diamonds);
        Assert.Contains("\"3/6\"", s);
        Assert.Contains("DiamondLabel=\"20\"", s);
        // Reloading from storage shows that the claim, the 20 diamonds and the next tier index
        // were all saved.
        Player.LoadData();
        Assert.Equal(1, Player.m_GrowTaskGiftIndex);
        Assert.Equal(20, Player.m_Diamonds);
    }

    [Fact]
    public void SkippingATaskNeedsItsDiamondsAndMarksItFinished()
    {
        Start(p => p.m_Diamonds = 5);
        // Skipping costs 10 diamonds; with only 5 the tip shows, nothing is spent and the task
        // stays underway.
        var s = Do("click GoldTask/SkipButton", "wait 1", "click OKButton", "wait 1", "show");
        Assert.Contains("\"X 10\"", s);
        Assert.Contains("Not enough diamonds", s);
        Assert.Equal(5, Player.m_Diamonds);
        Assert.Equal(TASKSTATE.underway, Player.m_GrowGoldTaskisState);
        // With 12 diamonds the skip leaves 2, finishes the task, counts it and offers its reward
        // button.
        Player.m_Diamonds = 12;
        s = Do("click CancelTipsButton", "wait 1", "click OKButton", "wait 1", "show");
        Assert.Equal(2, Player.m_Diamonds);
        Assert.Equal(TASKSTATE.finish, Player.m_GrowGoldTaskisState);
        Assert.Equal(1, Player.m_FinishTaskNum);
        Assert.DoesNotContain("SkipTaskBoard", s);
        Assert.Contains("[GetTaskButton]", s);
        Player.LoadData();
        Assert.Equal(TASKSTATE.finish, Player.m_GrowGoldTaskisState);
    }

    [Fact]
    public void EggsArePaidInTheirCurrencyAndGrantAPrize()
    {
        Start(p => { p.m_Money = 300; p.m_Diamonds = 150; });
        var s = Do("click ActivityButton", "wait 1", "show");
        Assert.Contains("bronzeCostText=\"300\" coinNumText=\"300\" diamondNumText=\"150\"", s);
        s = Do("click buyCopperBtn", "wait 1", "show");
        Assert.Equal(150, Player.m_Diamonds);
        // Paying 300 of 300 coins leaves 0, so the prize is 100 or 300 coins or one of the items
        // 5107 or 5109; the diamonds are untouched.
        Assert.True(Player.m_Money == 100 || Player.m_Money == 300 || Player.m_ItemDic.ContainsKey(5107) || Player.m_ItemDic.ContainsKey(5109));
        Assert.Contains(CapsuleToysManager.getInstance().giftTip, s);
        Assert.Contains("coinNumText=\"" + Player.m_Money + "\"", s);
        Assert.Contains("buyGoldBtn (disabled)", s);
        int money = Player.m_Money;
        Do("wait 4", "click buySilverBtn", "wait 1");
        // The silver egg takes 50 diamonds, and its prize may add 500 coins or 5 diamonds; each
        // silver click is counted.
        Assert.True(Player.m_Money == money || Player.m_Money == money + 500);
        Assert.True(Player.m_Diamonds == 100 || Player.m_Diamonds == 105);
        Assert.Equal(1, Player.m_ClickSilverBtnTimes);
    }

    [Fact]
    public void AnEggWithTooLittleOfItsCurrencyShowsThatTip()
    {
        // 299 coins is one short of the copper egg's price, so neither balance moves.
        Start(p => { p.m_Money = 299; p.m_Diamonds = 1000; });
        var s = Do("click ActivityButton", "wait 1", "click buyCopperBtn", "wait 1", "show");
        Assert.Contains("Not enough coins", s);
        Assert.Equal(299, Player.m_Money);
        Assert.Equal(1000, Player.m_Diamonds);
        Player.m_Money = 100000; Player.m_Diamonds = 99;
        s = Do("click CancelTipsButton", "wait 1", "click buyGoldBtn", "wait 1", "show");
        Assert.Contains("Not enough diamonds", s);
        Assert.Equal(99, Player.m_Diamonds);
        Assert.Equal(100000, Player.m_Money);
        // OK on the tip leaves the egg board for the diamond shop.
        s = Do("click OKTipsButton", "wait 1", "show");
        Assert.Contains("<buy diamond>", s);
        Assert.DoesNotContain("CapsuleToysBoard", s);
    }

    [Fact]
    public void MusicTurnedOffSilencesTheNextLoopMusic()
    {
        Boot();
        Do("wait 3", "click SetGameButton", "wait 1", "click MusicButton", "wait 1", "click SetUpGameBoard/CloseButton", "wait 1");
        // After one click on MusicButton the flag reads 1. Clearing Heard then keeps only the
        // sounds made during the run, where music is missing but click sounds remain.
        Assert.Equal(1, Player.m_OpenMuisc);
        Heard.Clear();
        Do("click BeginGame", "wait 1", "click GoFight", "wait 4");
        Assert.Equal(3, Application.loadedLevel);
        Assert.DoesNotContain(Heard, p => p.StartsWith("music"));
        Assert.Contains("sound S_Click", Heard);
    }

    [Fact]
    public void LoadoutIsAppliedWhenTheRunStarts()
    {
        // Items 7 and 9 each use up one owned copy and set the magnet time and the shell. Lucky
        // pet index 1 is expected to run as pet 4002, and both lucky fields return to -1 once
        // applied.
        Start(p => { p.m_ItemDic[5107] = 1; p.m_ItemDic[5109] = 2; p.m_LuckItem = 1; p.m_LuckPet = 1; });
        Do("click BeginGame", "wait 1", "click PreFightItem7", "wait 1", "click PreFightItem9", "wait 1", "click GoFight", "wait 3");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(10f, GameData._Item_MagnetTime);
        Assert.True(GameData._Item_Shell);
        Assert.Equal(1, Player.m_ItemDic[5107]);
        Assert.Equal(1, Player.m_ItemDic[5109]);
        Assert.Equal(4002, Loop.PetID);
        Assert.Equal(-1, Player.m_LuckItem);
        Assert.Equal(-1, Player.m_LuckPet);
    }

    [Fact]
    public void FreeRoleAndPetServeOneRunAndTheNextRunTakesOnlyItsOwnItems()
    {
        // The free role and pet serve one run and are then cleared, and role 1010 is not added to
        // the owned list.
        Start(p => { p.m_FreeRoleID = 1010; p.m_FreePetID = 4001; p.m_CurrentSelectRoleID = 1010; p.m_CurrentSelectPetID = 4001; p.m_ItemDic[5107] = 1; });
        Do("click BeginGame", "wait 1", "click PreFightItem7", "wait 1", "click GoFight", "wait 3");
        Assert.Equal(1010, Loop.PlayerID);
        Assert.Equal(4001, Loop.PetID);
        Assert.Equal(5f, GameData._Item_MagnetTime);
        Assert.Equal(0, Player.m_FreeRoleID);
        Assert.Equal(0, Player.m_FreePetID);
        Assert.DoesNotContain(1010, Player.m_UseRoleList);
        // The second run picks no item, so it falls back to role 1009 with no pet and no magnet,
        // and the copy of 5107 used before is gone.
        Do("key Home", "wait 1", "click MainButton", "wait 3", "click BeginGame", "wait 1", "click GoFight", "wait 3");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1009, Loop.PlayerID);
        Assert.Equal(0, Loop.PetID);
        Assert.Equal(0f, GameData._Item_MagnetTime);
        Assert.Equal(0, Player.m_ItemDic[5107]);
    }
}
