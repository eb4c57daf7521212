/*
 * Shows one role or pet in the shop, chosen by the type field, and handles buying and selecting
 * it. ReFresh rebuilds the whole item from a GoodsData and PlayerData: ownership swaps the buy
 * button for a select button, the player's free role or pet counts as owned, and the price shows
 * in coins or diamonds with the VIP discount applied. OnBuy charges the same price ReFresh showed,
 * grants the good, refreshes and saves. OnSeclect reports the choice to ShopManager.
 */
using UnityEngine;
using System.Xml.XPath;

public class ShopRolePetItem : MonoBehaviour {
	public SHOP_TYPE type;
	public GoodsData m_data;

	public tk2dTextMesh m_NameLabel;
	public tk2dTextMesh m_TipsLabel;

	public GameObject m_SeclectSpr;
	public tk2dTextMesh m_CostLabel;
	public tk2dSprite m_CostSpr;
	public tk2dSprite m_IconSpr;
	public tk2dSprite m_SeclectSpr2;
	public tk2dSprite m_FreeUseIcon;
	public tk2dSprite m_FreeUseSpr;
	public GameObject m_SkillButton;

	public GameObject m_SeclectButtonOBJ;
	public GameObject m_BuyButtonOBJ;

    SoundController SoundController;

	// Use this for initialization
	void Awake () {
		m_FreeUseIcon.gameObject.SetActive(false);
		m_FreeUseSpr.gameObject.SetActive(false);
	} 
	
	void Start () {
        SoundController = GameObject.Find("SoundManager").GetComponent<SoundController>();
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Set by ReFresh to true when the good has a coin price; OnBuy reads it, so ReFresh must run
	/// before a purchase.
	/// </summary>
	bool isGoldSale;
	public void ReFresh(GoodsData g)
	{
        Debug.Log(string.Empty);
		m_data = g;

		m_NameLabel.text = UiProperties.GetDict(g.m_Name);
		m_TipsLabel.text = UiProperties.GetDict(g.m_TipsKey);
		m_IconSpr.SetSprite(g.m_IconName);
		// Every indicator is reset first, so reusing the item for another good leaves none of the
		// old state behind.
		m_FreeUseIcon.gameObject.SetActive(false);
		m_FreeUseSpr.gameObject.SetActive(false);		
		m_SeclectButtonOBJ.SetActive(false);
		m_BuyButtonOBJ.SetActive(false);
		if(m_SkillButton != null)
		{
			m_SkillButton.SetActive(false);
		}

		if(type == SHOP_TYPE.ROLE)
		{
			if(PlayerData.getInstance().CheckHaveRole(m_data.m_ID))
			{
				m_BuyButtonOBJ.SetActive(false);
				m_SeclectButtonOBJ.SetActive(true);
			}
			else
			{
				m_BuyButtonOBJ.SetActive(true);
			}
			
			// _Seclect(false) hides the free-use sprite, so the free-role check comes after it and
			// can show the sprite again.
			if(g.m_ID == PlayerData.getInstance().m_CurrentSelectRoleID)
			{
				_Seclect(true);
			}
			else
			{
				_Seclect(false);
			}

			if(g.m_ID == PlayerData.getInstance().m_FreeRoleID)
			{
				m_SeclectButtonOBJ.SetActive(true);
				m_BuyButtonOBJ.SetActive(false);
				m_FreeUseIcon.gameObject.SetActive(true);
				m_FreeUseSpr.gameObject.SetActive(true);
			}

			// Any name other than the text "null" shows the skill button; the same name picks the
			// prefab that ShowSkillIntro loads.
			if(g.m_SkillIntroPreName != "null")
			{
				m_SkillButton.SetActive(true);
			}
		}
		else
		{
			if(PlayerData.getInstance().CheckHavePet(m_data.m_ID))
			{
				m_BuyButtonOBJ.SetActive(false);
				m_SeclectButtonOBJ.SetActive(true);
			}
			else
			{
				m_BuyButtonOBJ.SetActive(true);
			}

			if(g.m_ID == PlayerData.getInstance().m_CurrentSelectPetID)
			{
				_Seclect(true);
			}
			else
			{
				_Seclect(false);
			}

			if(g.m_ID == PlayerData.getInstance().m_FreePetID)
			{
				m_SeclectButtonOBJ.SetActive(true);
				m_BuyButtonOBJ.SetActive(false);
				m_FreeUseIcon.gameObject.SetActive(true);
				m_FreeUseSpr.gameObject.SetActive(true);
			}
		}
		
		// A coin price of zero marks a diamond-priced good; any other coin price makes it a coin
		// sale, even if diamonds are also set.
		if(g.m_Money == 0)
		{
			isGoldSale = false;
			m_CostSpr.SetSprite("diamond");
			if(PlayerData.getInstance().m_Vip == 0)
			{
				m_CostLabel.text = g.m_Diamonds.ToString();
			}
			else
			{
				// VIP prices are truncated: with a discount of 0.8, 99 diamonds shows as 79, since
				// 79.2 is cut down.
				m_CostLabel.text = ((int)(g.m_Diamonds * GameConfig.VipDiscount)).ToString();
			}
		}
		else
		{
			isGoldSale = true;
			m_CostSpr.SetSprite("coin");
			if(PlayerData.getInstance().m_Vip == 0)
			{
				m_CostLabel.text = g.m_Money.ToString();
			}
			else
			{
				m_CostLabel.text = ((int)(g.m_Money * GameConfig.VipDiscount)).ToString();
			}
		}
	}

	private void _Seclect(bool b)
	{
		m_SeclectSpr.SetActive(b);
		if(b)
		{
			m_SeclectSpr2.SetSprite("choice2");
		}
		else
		{
			m_SeclectSpr2.SetSprite("choice");
			m_FreeUseSpr.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Covers four cases, coins or diamonds, each with or without VIP, and each charges the price
	/// ReFresh displayed. Ownership is not checked here; ReFresh shows the buy button only for
	/// goods that are neither owned nor free.
	/// </summary>
	private void OnBuy()
	{
		if(isGoldSale)
		{
			if(PlayerData.getInstance().m_Vip == 0)
			{
				if(PlayerData.getInstance().m_Money >= m_data.m_Money)
				{
					PlayerData.getInstance().m_Money -= m_data.m_Money;
					
					if(type == SHOP_TYPE.ROLE)
					{
						PlayerData.getInstance().AddRole(m_data.m_ID);
					}
					else
					{
						PlayerData.getInstance().AddPet(m_data.m_ID);
					}
					// ReFresh after the grant turns the buy button into the select button; saving
					// comes last so the charge and the grant are stored together.
					ReFresh(m_data);
					LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID, m_data.m_Money);
					PlayerData.getInstance().SaveData();
				}
				else
				{
					// When coins fall short, nothing is charged and a tip board offers to open the
					// gold shop.
					ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, 
						new Callfuc(ShopManager.getInstance().GotoGoldShop), null, UiProperties.GetDict("GoldError"));
				}
			}
			else
			{
				if(PlayerData.getInstance().m_Money >= (int)(m_data.m_Money * GameConfig.VipDiscount))
				{
					PlayerData.getInstance().m_Money -= (int)(m_data.m_Money * GameConfig.VipDiscount);
					if(type == SHOP_TYPE.ROLE)
					{
						PlayerData.getInstance().AddRole(m_data.m_ID);
					}
					else
					{
						PlayerData.getInstance().AddPet(m_data.m_ID);
					}
					ReFresh(m_data);
					LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID, (int)(m_data.m_Money * GameConfig.VipDiscount));
					PlayerData.getInstance().SaveData();
				}
				else
				{
					ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, 
						new Callfuc(ShopManager.getInstance().GotoGoldShop), null, UiProperties.GetDict("GoldError"));
				}
			}
			
		}
		else
		{
			if(PlayerData.getInstance().m_Vip == 0)
			{
				if(PlayerData.getInstance().m_Diamonds >= m_data.m_Diamonds)
				{
					PlayerData.getInstance().m_Diamonds -= m_data.m_Diamonds;
					if(type == SHOP_TYPE.ROLE)
					{
						PlayerData.getInstance().AddRole(m_data.m_ID);
					}
					else
					{
						PlayerData.getInstance().AddPet(m_data.m_ID);
					}
					ReFresh(m_data);
					// Diamond purchases log a cost of 0; only coin purchases log the amount paid.
					LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID, 0);
					PlayerData.getInstance().SaveData();
				}
				else
				{
					ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, 
						new Callfuc(ShopManager.getInstance().GotoDiamondShop), null, UiProperties.GetDict("DiamondsError"));
				}
			}
			else
			{
				if(PlayerData.getInstance().m_Diamonds >= (int)(m_data.m_Diamonds * GameConfig.VipDiscount))
				{
					PlayerData.getInstance().m_Diamonds -= (int)(m_data.m_Diamonds * GameConfig.VipDiscount);
					if(type == SHOP_TYPE.ROLE)
					{
						PlayerData.getInstance().AddRole(m_data.m_ID);
					}
					else
					{
						PlayerData.getInstance().AddPet(m_data.m_ID);
					}
					ReFresh(m_data);
					LogMananger.getInstance().AddConsumeLog(m_data.m_GoodsID, 0);
					PlayerData.getInstance().SaveData();
				}
				else
				{
					ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, 
						new Callfuc(ShopManager.getInstance().GotoDiamondShop), null, UiProperties.GetDict("DiamondsError"));
				}
			}
		}

        // Runs on success and failure alike, so the sound plays and the resource bar refreshes
        // even when nothing was bought.
        SoundController.Play_A_Sound("u_shoping");
        ResourceManager.getInstance().m_Board.ReFeshResource(); 
	}

	/// <summary>
	/// Selection is allowed only for owned goods and the free one. Clicking a role always selects
	/// it, while a pet toggles: clicking the selected pet clears the pet choice by passing null.
	/// </summary>
	private void OnSeclect()
	{
		if(type == SHOP_TYPE.ROLE)
		{
			if(PlayerData.getInstance().CheckHaveRole(m_data.m_ID) || m_data.m_ID == PlayerData.getInstance().m_FreeRoleID)
			{
				_Seclect(true);
				ShopManager.getInstance().SeclectRoleItem(this);
			}
		}
		else
		{
			if(PlayerData.getInstance().CheckHavePet(m_data.m_ID) || m_data.m_ID == PlayerData.getInstance().m_FreePetID)
			{
				if(m_SeclectSpr.activeSelf)
				{
					_Seclect(false);
					ShopManager.getInstance().SeclectPetItem(null);
				}
				else
				{
					_Seclect(true);
					ShopManager.getInstance().SeclectPetItem(this);
				}
			}
		}

        // Plays even when the click selected nothing.
        SoundController.Play_A_Sound("u_buy_pet");
	}

	void ShowSkillIntro()
	{
		// Loads the intro prefab named by the good's m_SkillIntroPreName and spawns a copy.
		GameObject a = Resources.Load("UI_Prefabs/SkillIntro/" + m_data.m_SkillIntroPreName, typeof(GameObject)) as GameObject;
		Instantiate(a);
	}
}
