/*
 * Shop entry shared by the HP, gold and diamond lists, with m_goodsType deciding its behaviour.
 * ReFresh shows a GoodsData's quantity, bonus amount, icon and price. A click either starts an
 * Android payment for diamond packs or spends diamonds on HP or gold. After the click, player data
 * is saved and the resource display is refreshed.
 */
using UnityEngine;


public class ShopHpItem : MonoBehaviour
{
    public SHOP_TYPE m_goodsType;
    /// <summary>
    /// Holds the last goods shown by ReFresh; OnClick reads the price and amounts from it, so
    /// ReFresh must run before any click.
    /// </summary>
    public GoodsData m_data;
    public tk2dTextMesh m_NumLabel;
    public tk2dTextMesh m_PresentNumLabel;
    public tk2dTextMesh m_CostLabel;
    public tk2dSprite m_Icon;
    public GameObject m_PresentObj;
    private SoundController SoundController;
    // Use this for initialization
    void Start()
    {
        // Cached once here; OnClick needs Start to have run before it.
        this.SoundController = GameObject.Find("SoundManager").GetComponent<SoundController>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ReFresh(GoodsData g)
    {
        m_data = g;
        m_NumLabel.text = "X"+g.m_Num.ToString();
        m_PresentNumLabel.text = g.m_PresentNum.ToString();
        // The bonus display is hidden when the bonus is zero.
        if(g.m_PresentNum == 0)
        {
            m_PresentObj.SetActive(false);
        }
        else
        {
            m_PresentObj.SetActive(true);
        }
        m_Icon.SetSprite(g.m_IconName);
        if(m_goodsType == SHOP_TYPE.DIAMOND)
        {
            // Diamond packs show m_Diamonds divided by 100 with integer division, so 600 shows 6
            // and 650 also shows 6.
            m_CostLabel.text = (g.m_Diamonds/100).ToString();
        }
        else
        {
            if (PlayerData.getInstance().m_Vip == 0)
            {
                m_CostLabel.text = g.m_Diamonds.ToString();
            }
            else
            {
                // The VIP price is truncated: a VipDiscount of 0.8 on 99 gives 79.2, shown as 79.
                // OnClick charges the same expression, so the label matches the charge.
                m_CostLabel.text = ((int)(g.m_Diamonds * GameConfig.VipDiscount)).ToString();
            }
        }
    }
    private void OnClick()
    {
        if (!GameManager.getInstance().OpUnLock)
        {
            return;
        }
        switch(m_goodsType)
        {
            case SHOP_TYPE.DIAMOND:
                // Diamond packs are bought through the Android Java side, whose static Pay method
                // gets this goods' pay index as a string. No diamonds are added here.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        AndroidJavaObject jojo = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass");
                        jojo.CallStatic("Pay", new object[] { m_data.m_PayIndex.ToString() });
                    }
                }

                break;
            case SHOP_TYPE.GOLD:
                // VIP 0 pays the full price, and any other VIP level pays the truncated discounted
                // price.
                if (PlayerData.getInstance().m_Vip == 0)
                {
                    if (PlayerData.getInstance().m_Diamonds >=m_data.m_Diamonds)
                    {
                        PlayerData.getInstance().m_Diamonds -= m_data.m_Diamonds;
                        // The player gets both the base amount and the bonus, so 100 plus a bonus
                        // of 20 adds 120.
                        PlayerData.getInstance().m_Money += m_data.m_Num + m_data.m_PresentNum;
                        LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID,0);
                        ShopManager.getInstance().m_Board.m_BuySucBoard.SetActive(true);
                    }
                    else
                    {

                        // When diamonds fall short, nothing is changed and the tips board opens
                        // with GotoDiamondShop as its first callback.
                        ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, ShopManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
                    }
                }
                else
                {
                    
                    if (PlayerData.getInstance().m_Diamonds >= (int)(m_data.m_Diamonds*GameConfig.VipDiscount))
                    {
                        PlayerData.getInstance().m_Diamonds -=(int)( m_data.m_Diamonds* GameConfig.VipDiscount);
                        PlayerData.getInstance().m_Money += m_data.m_Num + m_data.m_PresentNum;
                        LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID,0);
                        ShopManager.getInstance().m_Board.m_BuySucBoard.SetActive(true);
                    }
                    else
                    {
                        ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, ShopManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
                    }
                }
                break;
            case SHOP_TYPE.HP:
                if (PlayerData.getInstance().m_Vip == 0)
                {
                    if (PlayerData.getInstance().m_Diamonds >= m_data.m_Diamonds)
                    {
                        PlayerData.getInstance().m_Diamonds -= m_data.m_Diamonds;
                        // The HP branch mirrors the gold branch but adds to m_Hp instead.
                        PlayerData.getInstance().m_Hp += m_data.m_Num + m_data.m_PresentNum;
                        LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID, 0);
                        ShopManager.getInstance().m_Board.m_BuySucBoard.SetActive(true);
                    }
                    else
                    {
                        ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, ShopManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
                    }
                }
                else
                {
                    if (PlayerData.getInstance().m_Diamonds >= (int)(m_data.m_Diamonds*GameConfig.VipDiscount))
                    {
                        PlayerData.getInstance().m_Diamonds -=(int)( m_data.m_Diamonds* GameConfig.VipDiscount);
                        PlayerData.getInstance().m_Hp += m_data.m_Num + m_data.m_PresentNum;
                        LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID, 0);
                        ShopManager.getInstance().m_Board.m_BuySucBoard.SetActive(true);
                    }
                    else
                    {
                        ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, ShopManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
                    }
                }
                break;
          }
          // These three steps run for every unlocked click, including after a failed purchase or a
          // started payment.
          this.SoundController.Play_A_Sound("u_shoping");
          PlayerData.getInstance().SaveData();
          ResourceManager.getInstance().m_Board.ReFeshResource();
    }
}
