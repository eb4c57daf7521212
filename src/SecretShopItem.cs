/*
 * Displays one secret shop offer and buys it with diamonds. ReFresh fills the icon, ribbon, prices
 * and localized texts from a SecreGoodsData. A click deducts RealDiamonds, grants the goods, saves
 * and shows a confirmation, or starts Android payment when diamonds are short.
 */
using UnityEngine;

public class SecretShopItem : MonoBehaviour
{
    public tk2dSprite m_Icon;

    public tk2dSprite m_TypeSpr;

    public tk2dSprite m_NormalCostTypeSpr;

    public tk2dSprite m_RealCostTypeSpr;

    public tk2dTextMesh m_NormalCostLabel;

    public tk2dTextMesh m_RealCostLabel;

    public tk2dTextMesh m_NameLabel;
    public tk2dTextMesh m_NameLabelbg;

    public tk2dTextMesh m_TipsLabel;

    public GameObject m_BuyButton;

    public SecreGoodsData m_data;

	private void Start()
	{
	}

	private void Update()
	{
	}

    /// <summary>
    /// Shows the buy button again on every refresh. The ribbon sprite is chosen by goods type, and
    /// any other type keeps the previous ribbon.
    /// </summary>
    public void ReFresh(SecreGoodsData s)
    {
        m_data = s;
        m_BuyButton.SetActive(true);
        m_Icon.SetSprite(s.m_IconName);
        switch (s.GoodsType)
        {
            case SECRE_GOODS_TYPE.Role:
                m_TypeSpr.SetSprite("ribbon_player");
                break;
            case SECRE_GOODS_TYPE.Pet:
                m_TypeSpr.SetSprite("ribbon_pet");
                break;
            case SECRE_GOODS_TYPE.Item:
                m_TypeSpr.SetSprite("ribbon_tool");
                break;
        }
        // An m_Money of 0 marks a diamond-only offer, so both prices show diamonds. Otherwise the
        // normal price shows coins and the real price shows diamonds.
        if (m_data.m_Money == 0)
        {
            m_NormalCostTypeSpr.SetSprite("diamond 1");
            m_RealCostTypeSpr.SetSprite("diamond 1");
            m_NormalCostLabel.text = m_data.m_Diamonds.ToString();
            m_RealCostLabel.text = m_data.RealDiamonds.ToString();
        }
        else
        {
            m_NormalCostTypeSpr.SetSprite("coin 1");
            m_RealCostTypeSpr.SetSprite("diamond 1");
            m_NormalCostLabel.text = m_data.m_Money.ToString();
            m_RealCostLabel.text = m_data.RealDiamonds.ToString();
        }
        m_NameLabel.text = UiProperties.GetDict(m_data.m_Name);
        m_NameLabelbg.text = UiProperties.GetDict(m_data.m_Name);
        m_TipsLabel.text = UiProperties.GetDict(m_data.m_TipsKey);
    }

    private void OnClick()
    {
        if (!GameManager.getInstance().OpUnLock)
        {
            return;
        }
        GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_shoping");
        // Diamonds are taken before _Buy runs; _Buy refunds them when a role or pet cannot be
        // added.
        if (PlayerData.getInstance().m_Diamonds >= m_data.RealDiamonds)
        {
            PlayerData.getInstance().m_Diamonds -= m_data.RealDiamonds;
            ResourceManager.getInstance().m_Board.ReFeshResource();
            _Buy();
            PlayerData.getInstance().SaveData();
            FlyLabelManager fl = GameObject.Find("FlyLabelManager").GetComponent<FlyLabelManager>();
            fl.ShowFly(UiProperties.GetDict("Plate_Tip_2"));
        }
        else
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    AndroidJavaObject obj = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass");
                    obj.CallStatic("Pay", ShopData.m_DiamondShopList[1].m_PayIndex.ToString());
                }
            }
        }
    }
    /// <summary>
    /// Roles and pets are one-time purchases: success hides the buy button, and a false result from
    /// AddRole or AddPet refunds RealDiamonds. Items stack, so their count is incremented or added
    /// at 1 and the button stays. The consume log records the goods id in every case.
    /// </summary>
    private void _Buy()
    {
        switch (m_data.GoodsType)
        { 
            case SECRE_GOODS_TYPE.Role:
                if(PlayerData.getInstance().AddRole( m_data.m_ID))
                {
                    m_BuyButton.SetActive(false);
                }
                else
                {
                    PlayerData.getInstance().m_Diamonds += m_data.RealDiamonds;
                }
                break;
            case SECRE_GOODS_TYPE.Pet:
                if(PlayerData.getInstance().AddPet(m_data.m_ID))
                {
                    m_BuyButton.SetActive(false);
                }
                else
                {
                    PlayerData.getInstance().m_Diamonds += m_data.RealDiamonds;
                }
                break;
            case SECRE_GOODS_TYPE.Item:
                if (PlayerData.getInstance().m_ItemDic.ContainsKey(m_data.m_ID))
                {
                    PlayerData.getInstance().m_ItemDic[m_data.m_ID]++;
                }
                else
                {
                    PlayerData.getInstance().m_ItemDic.Add(m_data.m_ID, 1);
                }
                break;
        }
        LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID, 0);
        // Refreshes the resource labels again so a refund made above is shown.
        ResourceManager.getInstance().m_Board.ReFeshResource();
    }
}
