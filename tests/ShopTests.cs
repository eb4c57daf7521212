/*
 * Walks the menu's shop boards through typed clicks and checks what the player owns and pays. Most
 * tests set coins and diamonds through Start. They click buy or select buttons addressed by name
 * and #index, then read labels from show together with PlayerData fields. Failed purchases must
 * leave the balances untouched and offer the coin or diamond shop.
 */
using System;
using Xunit;

public class ShopTests : Play
{
    [Fact]
    public void ShopTabsCloseBackToTheBoardTheyCameFrom()
    {
        Boot();
        // The coin shop opens from the pre-fight board and hides that board while it is open.
        var s = Do("wait 3", "click BeginGame", "wait 1", "click AddMoneyButton", "wait 1", "show");
        Assert.Contains("tittleSpr<buy coin>", s);
        Assert.DoesNotContain("PreFightBoard", s);
        s = Do("click CloseButton", "wait 1", "show");
        Assert.Contains("PreFightBoard", s);
        Assert.DoesNotContain("ShopBoard", s);
        Assert.DoesNotContain("MainGameBoard", s);

        // Closing returns to the board the shop came from: first the pre-fight board, and after
        // RoleButton the main board.
        s = Do("click CloseButton", "wait 1", "click RoleButton", "wait 1", "click CloseButton", "wait 1", "show");
        Assert.Contains("MainGameBoard", s);
        Assert.DoesNotContain("PreFightBoard", s);
    }

    [Fact]
    public void BuyingRolesAndPetsWithCoinsOrDiamonds()
    {
        // With 6000 coins and 100 diamonds, the first role takes 5000 coins (6000 → 1000) and the
        // next takes 60 diamonds (100 → 40).
        Start(p => { p.m_Money = 6000; p.m_Diamonds = 100; p.m_FreeRoleID = 0; p.m_FreePetID = 0; });
        var s = Do("click RoleButton", "wait 1", "click BuyItemButton#1", "show");
        Assert.Contains("MoneyLabel=\"1000\"", s);
        Assert.Contains("[SelectButton#2] [SkillInfoButton#2] NameLabel=\"Blaze\"", s);
        Assert.Contains(1010, Player.m_HaveRoleList);
        // Buying adds the role to the owned list but not to the used list.
        Assert.DoesNotContain(1010, Player.m_UseRoleList);
        Assert.Contains("DiamondLabel=\"40\"", Do("click BuyItemButton#1", "show"));
        Assert.Contains(1011, Player.m_HaveRoleList);

        // The third role cannot be bought with 40 diamonds: nothing is bought and the tip offers
        // more diamonds.
        Assert.Contains("TipsLabel=\"Not enough diamonds. Buy more?\"", Do("click BuyItemButton#1", "show"));
        Assert.Equal(40, Player.m_Diamonds);
        Assert.DoesNotContain(1012, Player.m_HaveRoleList);
        s = Do("click OKTipsButton", "wait 1", "show");
        Assert.Contains("tittleSpr<buy diamond>", s);
        Assert.DoesNotContain("NotEnoughTipsBoard", s);

        s = Do("click CloseButton", "wait 1", "click PetButton", "wait 1", "click BuyItemButton#1", "show");
        // The first pet cannot be bought with 1000 coins. The second pet takes 40 diamonds,
        // leaving 0.
        Assert.Contains("TipsLabel=\"Not enough coins. Buy more?\"", s);
        Assert.Equal(1000, Player.m_Money);
        Assert.Contains("tittleSpr<buy coin>", Do("click OKTipsButton", "wait 1", "show"));
        Assert.Contains("DiamondLabel=\"0\"", Do("click CloseButton", "wait 1", "click PetButton", "wait 1", "click BuyItemButton#2", "show"));
        Assert.Contains(4002, Player.m_HavePetList);
    }

    [Fact]
    public void VipPaysTheDiscountedPrice()
    {
        // The VIP date is today's, written as yyyy-M-d.
        Start(p => { p.m_Vip = 1; p.m_BuyVipDate = DateTime.Now.ToString("yyyy-M-d"); p.m_Money = 4000; p.m_Diamonds = 16; p.m_Hp = 1; });
        var s = Do("click RoleButton", "wait 1", "show");
        // With VIP the role is priced at 4000 coins, against 5000 in the test above, so 4000 coins
        // buy it exactly.
        Assert.Contains("CostLabel=\"4000\" CostSpr<coin> IconSpr<role_1010>", s);
        Assert.Contains("MoneyLabel=\"0\"", Do("click BuyItemButton#1", "show"));
        Assert.Contains(1010, Player.m_HaveRoleList);

        // The second hp item takes all 16 diamonds and raises hp from 1 to 7.
        s = Do("click CloseButton", "wait 1", "click AddHpButton", "wait 1", "click HpItem(Clone)#2", "show");
        Assert.Contains("DiamondLabel=\"0\" HpLabel=\"7\"", s);
        Assert.Contains("Purchase successful", s);
    }

    [Fact]
    public void ChoosingTheRoleAndPetAndTheSkillIntro()
    {
        // Free role 1012 and free pet 4003 can be selected below without being bought.
        Start(p => { p.m_HaveRoleList.Add(1010); p.m_HavePetList.Add(4002); p.m_FreeRoleID = 1012; p.m_FreePetID = 4003; });
        Do("click RoleButton", "wait 1", "click SelectButton#2");
        Assert.Equal(1010, Player.m_CurrentSelectRoleID);
        Assert.Equal(1010, Loop.PlayerID);
        Assert.Contains("SkillIntro_1010(Clone): Intro<SkillIntro_1010> [CloseIntroButton]", Do("click SkillInfoButton#2", "show"));
        Assert.DoesNotContain("SkillIntro", Do("click CloseIntroButton", "wait 0.1", "show"));
        var s = Do("click CloseButton", "wait 1", "show");
        Assert.Contains("NameLabel=\"Blaze\"", s);
        Assert.Contains("Cat1010_N(Clone)", s);

        Do("click RoleButton", "wait 1", "click SelectButton#3");
        Assert.Equal(1012, Player.m_CurrentSelectRoleID);

        Do("click CloseButton", "wait 1", "click PetButton", "wait 1", "click SelectButton#1");
        Assert.Equal(4002, Player.m_CurrentSelectPetID);
        // Clicking the selected pet again deselects it, leaving pet ID 0.
        Do("click SelectButton#1");
        Assert.Equal(0, Player.m_CurrentSelectPetID);
        Assert.DoesNotContain("Selected<selected>", Do("show"));
        Do("click SelectButton#2");
        Assert.Equal(4003, Loop.PetID);
        Assert.Contains("Pet4003(Clone)", Do("click CloseButton", "wait 1", "show"));
    }

    [Fact]
    public void BuyingCoinsAndHpWithDiamonds()
    {
        Start(p => p.m_Diamonds = 15);
        // The first gold item takes 10 diamonds (15 → 5) for 1000 coins. A second try with 5
        // diamonds fails.
        var s = Do("click AddMoneyButton", "wait 1", "click GoldItem(Clone)#1", "show");
        Assert.Contains("DiamondLabel=\"5\" HpLabel=\"5\" MoneyLabel=\"1000\"", s);
        Assert.Contains("Purchase successful", s);
        Assert.Contains("Not enough diamonds", Do("click GoldItem(Clone)#1", "show"));
        Assert.Equal(1000, Player.m_Money);
        Assert.Contains("tittleSpr<buy diamond>", Do("click OKTipsButton", "wait 1", "show"));

        // The first hp item takes the last 5 diamonds and adds one hp, 5 → 6.
        s = Do("click CloseButton", "wait 1", "click AddHpButton", "wait 1", "click HpItem(Clone)#1", "show");
        Assert.Contains("DiamondLabel=\"0\" HpLabel=\"6\"", s);
        Assert.Equal(6, Player.m_Hp);
    }
}
