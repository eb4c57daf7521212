/*
 * Describes the items sold in the shops and keeps the shop lists and revive and VIP prices as
 * static fields for the whole process. GoodsData holds price, quantity, gift quantity and the pay
 * index sent with a purchase request. SecreGoodsData adds real prices and a type for the secret
 * shop. ReFreshSecreGoodsList prunes that shop against the owned role and pet lists of the
 * PlayerData singleton.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary> 商品的数据类型 </summary>
public class GoodsData
{
    /// <summary> 商品导向的道具ID</summary>
    public int m_GoodsID;
    /// <summary> 商品的图片名 </summary> 
    public string m_IconName=string.Empty;
    /// <summary> 商品的消耗钻石数 </summary>
    public int m_Diamonds;
    /// <summary> 商品的消耗金币数 </summary>
    public int m_Money;
    /// <summary> 商品获取的数量 </summary>
    public int m_Num;
    /// <summary> 商品赠送的数量 </summary>
    public int m_PresentNum;
    /// <summary> 商品ID </summary>
    public int m_ID;
    /// <summary> 商品的名字 </summary>
    public string m_Name=string.Empty;
    /// <summary> 商品的提示 </summary>
    public string m_TipsKey=string.Empty;
    /// <summary>发送给服务器购买请求时候用的值</summary>
    public int m_PayIndex = -1;
    /// <summary>技能说明的前一部分</summary>
    public string m_SkillIntroPreName = string.Empty;
}
/// <summary>密码插条（秘密商店）中的物品类型</summary>
public class SecreGoodsData : GoodsData
{
    /// <summary>秘密商店中的钻石数量</summary>
    public int RealDiamonds;
    /// <summary>秘密商店中的金币数量</summary>
    public int RealMoney;
    public SECRE_GOODS_TYPE GoodsType;
}
/// <summary>
/// 商店数据
/// </summary>
public class ShopData
{
    /// <summary>
    /// These static lists are filled outside this file. PlayerData.LoadList reads m_RoleShopList
    /// and m_PetShopList to build a new player's default use lists, so they must be filled before
    /// LoadData runs.
    /// </summary>
    public static List<GoodsData> m_HpShopList = new List<GoodsData>();
    public static List<GoodsData> m_RoleShopList = new List<GoodsData>();
    public static List<GoodsData> m_PetShopList = new List<GoodsData>();
    public static List<GoodsData> m_GoldShopList = new List<GoodsData>();
    public static List<GoodsData> m_DiamondShopList = new List<GoodsData>();
    /// <summary>
    /// 游戏复活需要用到的物品
    /// </summary>
    public static int m_GameReviveGoodsID = 0;
    /// <summary>游戏复活最大限定次数</summary>
    public static int m_GameReviveTimesLimt = 3;
    /// <summary>游戏复活钻石单价</summary>
    public static int m_GameReviveDiamonds = 20;
    /// <summary>游戏复活RMB单价</summary>
    public static int m_GameReviveRMB = 0;
    /// <summary>游戏复活的购买费率</summary>
    public static int m_GameRevivePayIndex = 0;
    /// <summary>次日奖励和周日奖励获得物品配置</summary>
    public static int m_ActiveGoodsID = 0;
    /// <summary>次日奖励和周日奖励获得物品费率配置</summary>
    public static int m_ActivePayIndex = 0;
    /// <summary>购买VIP所需费率和人民币</summary>
    public static int m_VipRMB = 0;
    public static int m_VipPayIndex = 10;
    ///<summary>秘密商店的数据集合</summary>
    public static List<SecreGoodsData> m_SecreGoodsList = new List<SecreGoodsData>();
    /// <summary>刷新秘密插条中的数据，因为已经拥有的情况下不能进行购买</summary>
    public static int ReFreshSecreGoodsList()
    {
        // Two passes, first against owned roles and then against owned pets. An entry is dropped
        // if its m_ID matches any owned ID, so an entry removed in the first pass is not checked
        // again.
        for(int i=0;i<m_SecreGoodsList.Count;i++)
        {
            for (int j = 0; j < PlayerData.getInstance().m_HaveRoleList.Count; j++)
            {
                if (PlayerData.getInstance().m_HaveRoleList[j] == m_SecreGoodsList[i].m_ID)
                {
                    // Removing shifts the later entries down one slot, so i is stepped back and
                    // the element that moved into slot i is not skipped. For example, with [A,B,C]
                    // and B owned, B goes at i=1, i becomes 0, and the loop's i++ lands on C at
                    // index 1.
                    m_SecreGoodsList.Remove(m_SecreGoodsList[i]);
                    i--;
                    // The entry is gone, so scanning more owned IDs against index i would test a
                    // different item.
                    break;
                }
            }
        }
        for (int i = 0; i < m_SecreGoodsList.Count; i++)
        {
            for (int j = 0; j < PlayerData.getInstance().m_HavePetList.Count; j++)
            {
                if (PlayerData.getInstance().m_HavePetList[j] == m_SecreGoodsList[i].m_ID)
                {
                    m_SecreGoodsList.Remove(m_SecreGoodsList[i]);
                    i--;
                    break;
                }
            }
        }
        // Returns how many secret goods are still for sale. This is zero when the list was empty
        // or everything in it is already owned.
        return m_SecreGoodsList.Count;
    }
}
