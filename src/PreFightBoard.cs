/*
 * Pre-fight shop board, registered with PreFightManager at Awake and hidden there along with its
 * buy, luck and active sub-panels. Show(true) marks the shop as opened from this board, clears
 * GameManager's OpUnLock, refreshes each item slot and scales the board in, and RemoveLock runs
 * when that animation ends. Show(false) scales the board down and then calls the given delegate,
 * or PreFightManager's end delegate when none is given. Selecting an item fills in its name, tips
 * and price. The luck methods show the player's stored luck item or pet.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreFightBoard : MonoBehaviour {

	public List<PreFightItem> m_PreFightItemObjList;

	public tk2dTextMesh m_NameLabel;
	public tk2dTextMesh m_TipsLabel;
	public tk2dTextMesh m_CostLabel;
	public tk2dSprite m_CostSpr;
	public GameObject m_BuyButton;

	public GameObject m_LuckObj;
	public tk2dSprite m_LuckIconSpr;
	public tk2dTextMesh m_LuckNameLabel;

	public GameObject m_ActiveObj;

	void Awake()
	{
		PreFightManager.getInstance().m_Board = this;
		m_BuyButton.SetActive(false);
		m_LuckObj.SetActive(false);
		m_ActiveObj.SetActive(false);
		gameObject.SetActive(false);
	}

	public void Show(bool b, EZAnimation.CompletionDelegate del)
	{
		if(!b)
		{
			if(del == null)
			{
				del = PreFightManager.getInstance().PreFightEndDel;
			}
			transform.localScale = new Vector3(1f, 1f, 1f);
			AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(0.5f, 0.5f, 1f),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0, null, del);
			return;
		}
		ShopManager.getInstance().m_FromBoard = FROMBOARD.PREFIGHT;
		GameManager.getInstance().OpUnLock = false;
		gameObject.SetActive(true);
		// Slot i shows ItemData.ShopItemList[i], so that list needs at least as many entries as
		// there are slots.
		for(int i = 0; i < m_PreFightItemObjList.Count; i++)
		{
			m_PreFightItemObjList[i].ReFresh(ItemData.ShopItemList[i]);
		}
		transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f),
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f, 0, null, MainGameManager.getInstance().RemoveLock);
	}

	public void SecletShopItem(UseItemData u)
	{
		m_NameLabel.text = UiProperties.GetDict(u.m_NameKey);
		m_TipsLabel.text = UiProperties.GetDict(u.m_ItemTipsKey);
		int cost = u.m_Money;
		m_CostSpr.SetSprite("coin");
		// The price is in coins unless the coin price is zero, and then it is in diamonds. A VIP
		// pays the price times VipDiscount, truncated: at 0.9, a cost of 25 gives 22.
		if(u.m_Money == 0)
		{
			cost = u.m_Diamond;
			m_CostSpr.SetSprite("diamond");
		}
		if(PlayerData.getInstance().m_Vip != 0)
		{
			cost = (int)(cost * GameConfig.VipDiscount);
		}
		m_CostLabel.text = cost.ToString();

		bool luck = u.m_Type == ITEMUSETYPE.RANDOM_ITEM || u.m_Type == ITEMUSETYPE.RANDOM_PET;
		if(luck)
		{
			PreFightManager.getInstance().m_SeclectLuckItem = u;
		}
		m_BuyButton.SetActive(luck);
	}

	public void ShowLuckItem(bool b)
	{
		UseItemData u = ItemData.ConcealItemList[PlayerData.getInstance().m_LuckItem];
		m_LuckIconSpr.SetSprite(u.m_IconName);
		m_LuckNameLabel.text = UiProperties.GetDict(u.m_NameKey);
		m_LuckObj.SetActive(b);
	}

	public void ShowLuckPet(bool b)
	{
		GoodsData g = ShopData.m_PetShopList[PlayerData.getInstance().m_LuckPet];
		m_LuckIconSpr.SetSprite(g.m_IconName);
		m_LuckNameLabel.text = UiProperties.GetDict(g.m_Name);
		m_LuckObj.SetActive(b);
	}

	public void ShowActiveBoard(bool b)
	{
		m_ActiveObj.SetActive(b);
	}
}
