/*
 * Drives one slot of the pre-fight item list: it shows the item's icon and stock count and toggles
 * whether the item goes into the next game. Selecting an item with no stock charges its price at
 * once (diamonds when m_Money is 0, gold otherwise, discounted for VIP) and records the ID and
 * amount as pending in PreFightManager; deselecting reverses that charge. Pending IDs become
 * inventory in PreFightManager.SettlementAccounts, and PreFightManager.PreFightItemFilter later
 * reads isSeclect from the board's slots. Random-roll slots only set which kind of roll the buy
 * button will purchase.
 */
using UnityEngine;
 
/// <summary>
/// Which kind of roll PreFightButton's buy button purchases; set when a random-roll slot is
/// clicked.
/// </summary>
public enum RANDOM_TYPE
{
	item,
	pet,
}
public class PreFightItem : MonoBehaviour {

	public UseItemData m_data;
	public tk2dSprite m_ItemIcon;
	public GameObject  m_NumObj;
	public tk2dTextMesh m_NumLabel;
	public GameObject  m_SeclectSpr;
	/// <summary>
	/// Selection state read by PreFightItemFilter; true means the item is either in stock or has
	/// been paid for on this board.
	/// </summary>
	public bool isSeclect;
	private SoundController SoundController;
	// Use this for initialization
	void Awake () {
		// Hidden until ReFresh supplies data; the count badge stays hidden whenever the stock is
		// 0.
		m_SeclectSpr.SetActive(false);
		m_NumObj.SetActive(false);
	}
	void Start () {
		SoundController = GameObject.Find("SoundManager").GetComponent<SoundController>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	//刷新状态
	public void ReFresh(UseItemData u){
		// ReFresh binds the slot to new data and selects items remembered from the previous game's
		// selection again, paying for them if none are in stock; an unaffordable remembered item
		// is left unselected. Items that are not remembered keep their current isSeclect.
		m_data = u;
		m_ItemIcon.SetSprite(m_data.m_IconName);
		int shopNum = PlayerData.getInstance().GetShopItemNum(m_data.m_ID);
		if(shopNum == 0){
			m_NumObj.SetActive(false);
		}else{
			m_NumObj.SetActive(true);
			m_NumLabel.text = shopNum.ToString();
		}
		if(PlayerData.getInstance().m_MemoryUseItemList.Contains(m_data.m_ID)){
			// Items already in stock are selected without a charge, matching the deselect path in
			// OnClick that refunds only zero-stock items.
			if(PlayerData.getInstance().GetShopItemNum(m_data.m_ID) > 0){
				m_SeclectSpr.SetActive(true);
				isSeclect = true;
			}else if(m_data.m_Money == 0){
				if(PlayerData.getInstance().m_Vip == 0){
					if(PlayerData.getInstance().m_Diamonds >= m_data.m_Diamond){
						// Recording the ID and the amount lets OnClick refund a deselection and
						// lets SettlementAccounts move the item into the inventory.
						PreFightManager.getInstance().m_PreBuyItemList.Add(m_data.m_ID);
						PlayerData.getInstance().m_Diamonds -= m_data.m_Diamond;
						PreFightManager.getInstance().m_UseDiamond += m_data.m_Diamond;
						m_SeclectSpr.SetActive(true);
						isSeclect = true;
					}else{
						m_SeclectSpr.SetActive(false);	
						isSeclect = false;
					}
				}else{
					// The VIP cost is (int)(m_Diamond * VipDiscount); the cast truncates, so the
					// same product has to be used for the check, the charge and any refund.
					if(PlayerData.getInstance().m_Diamonds >= (int)(m_data.m_Diamond*GameConfig.VipDiscount)){
						PreFightManager.getInstance().m_PreBuyItemList.Add(m_data.m_ID);
						PlayerData.getInstance().m_Diamonds -= (int)(m_data.m_Diamond*GameConfig.VipDiscount);
						PreFightManager.getInstance().m_UseDiamond += (int)(m_data.m_Diamond*GameConfig.VipDiscount);
						m_SeclectSpr.SetActive(true);
						isSeclect = true;
					}else{
						m_SeclectSpr.SetActive(false);	
						isSeclect = false;
					}
				}
			}else {
				if(PlayerData.getInstance().m_Vip == 0){
					if(PlayerData.getInstance().m_Money >= m_data.m_Money){
						m_SeclectSpr.SetActive(true);
						isSeclect = true;
						PreFightManager.getInstance().m_PreBuyItemList.Add(m_data.m_ID);
						PlayerData.getInstance().m_Money -= m_data.m_Money;
						PreFightManager.getInstance().m_UseMoney += m_data.m_Money;
					}else{
						m_SeclectSpr.SetActive(false);		
						isSeclect = false;
					}
				}else{
					if(PlayerData.getInstance().m_Money >= (int)(m_data.m_Money*GameConfig.VipDiscount)){
						m_SeclectSpr.SetActive(true);
						isSeclect = true;
						PreFightManager.getInstance().m_PreBuyItemList.Add(m_data.m_ID);
						PlayerData.getInstance().m_Money -= (int)(m_data.m_Money*GameConfig.VipDiscount);
						PreFightManager.getInstance().m_UseMoney += (int)(m_data.m_Money*GameConfig.VipDiscount);
					}else{
						m_SeclectSpr.SetActive(false);		
						isSeclect = false;
					}
				}

			}
			// Only reached for remembered items, the only case in which ReFresh can change the
			// balance.
			ResourceManager.getInstance().m_Board.ReFeshResource();
		}
	}
	//购买
	private void Buy()
	{
		// Buy selects an in-stock item for free; otherwise it charges the price, queues the ID as
		// pending and adds a consume-log entry, or opens the tips board when funds are short.
		if(PlayerData.getInstance().GetShopItemNum(m_data.m_ID) > 0){
			m_SeclectSpr.SetActive(true);
			isSeclect = true;
		}else{
			// Here the discount applies only when m_Vip is exactly 1; any other value pays the
			// full price.
			if(PlayerData.getInstance().m_Vip == 1){
				if(m_data.m_Money == 0){
					if(PlayerData.getInstance().m_Diamonds >= (int)(m_data.m_Diamond*GameConfig.VipDiscount)){
						m_SeclectSpr.SetActive(true);
						isSeclect = true;
						PreFightManager.getInstance().m_PreBuyItemList.Add(m_data.m_ID);
						PlayerData.getInstance().m_Diamonds -= (int)(m_data.m_Diamond*GameConfig.VipDiscount);
						PreFightManager.getInstance().m_UseDiamond += (int)(m_data.m_Diamond*GameConfig.VipDiscount);
						// Diamond purchases log an amount of 0; gold purchases log the gold spent.
						LogMananger.getInstance().AddConsumeLog(m_data.m_ID, 0);
					}else{
						PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
					}
				}else{
					if(PlayerData.getInstance().m_Money >= (int)(m_data.m_Money*GameConfig.VipDiscount)){
						m_SeclectSpr.SetActive(true);
						isSeclect = true;
						PreFightManager.getInstance().m_PreBuyItemList.Add(m_data.m_ID);
						PlayerData.getInstance().m_Money -= (int)(m_data.m_Money*GameConfig.VipDiscount);
						PreFightManager.getInstance().m_UseMoney += (int)(m_data.m_Money*GameConfig.VipDiscount);
						LogMananger.getInstance().AddConsumeLog(m_data.m_ID, (int)(m_data.m_Money*GameConfig.VipDiscount));
					}else{
						PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoGoldShop, null, UiProperties.GetDict("GoldError"));
					}
				}
			}else{
				if(m_data.m_Money == 0){
					if(PlayerData.getInstance().m_Diamonds >= m_data.m_Diamond){
						m_SeclectSpr.SetActive(true);
						isSeclect = true;
						PreFightManager.getInstance().m_PreBuyItemList.Add(m_data.m_ID);
						PlayerData.getInstance().m_Diamonds -= m_data.m_Diamond;
						PreFightManager.getInstance().m_UseDiamond += m_data.m_Diamond;
						LogMananger.getInstance().AddConsumeLog(m_data.m_ID, 0);
					}else{
						PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
					}
				}else{
					if(PlayerData.getInstance().m_Money >= m_data.m_Money){
						m_SeclectSpr.SetActive(true);
						isSeclect = true;
						PreFightManager.getInstance().m_PreBuyItemList.Add(m_data.m_ID);
						PlayerData.getInstance().m_Money -= m_data.m_Money;
						PreFightManager.getInstance().m_UseMoney += m_data.m_Money;
						LogMananger.getInstance().AddConsumeLog(m_data.m_ID, m_data.m_Money);
					}else{
						PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoGoldShop, null, UiProperties.GetDict("GoldError"));
					}
				}
			}
		}
	}

	private void OnClick()
	{
		if (!GameManager.getInstance().OpUnLock)
		{
			return;
		}
		// Random-roll slots only choose the roll type; every other type toggles selection.
		switch(m_data.m_Type){
		case ITEMUSETYPE.RANDOM_ITEM:
			PreFightManager.getInstance().m_randomType = RANDOM_TYPE.item;
			SoundController.Play_A_Sound("u_shoping");
			break;
		
		case ITEMUSETYPE.RANDOM_PET:
			PreFightManager.getInstance().m_randomType = RANDOM_TYPE.pet;
			SoundController.Play_A_Sound("u_shoping");
			break;

		default:
			
			// Deselect: the slot is cleared first, then the price is returned if one was charged.
			if(isSeclect)
			{
				m_SeclectSpr.SetActive(false);
				isSeclect = false;

				SoundController.Play_A_Sound("u_unlock");
				// A slot with stock was selected without payment, so only zero-stock items are
				// refunded, using the same VIP test and truncated price as ReFresh.
				if(PlayerData.getInstance().GetShopItemNum(m_data.m_ID) <= 0){
					if(PlayerData.getInstance().m_Vip == 0){
						if(m_data.m_Money == 0){
							// List.Remove drops only the first matching ID, so one pending
							// purchase is undone per deselection.
							PreFightManager.getInstance().m_PreBuyItemList.Remove(m_data.m_ID);
							PlayerData.getInstance().m_Diamonds += m_data.m_Diamond;
							PreFightManager.getInstance().m_UseDiamond -= m_data.m_Diamond;
						}else{
							PreFightManager.getInstance().m_PreBuyItemList.Remove(m_data.m_ID);
							PlayerData.getInstance().m_Money += m_data.m_Money;
							PreFightManager.getInstance().m_UseMoney -= m_data.m_Money;
						}
					}else {
						if(m_data.m_Money == 0){
							PreFightManager.getInstance().m_PreBuyItemList.Remove(m_data.m_ID);
							PlayerData.getInstance().m_Diamonds += (int)(m_data.m_Diamond*GameConfig.VipDiscount);
							PreFightManager.getInstance().m_UseDiamond -= (int)(m_data.m_Diamond*GameConfig.VipDiscount);
						}else{
							PreFightManager.getInstance().m_PreBuyItemList.Remove(m_data.m_ID);
							PlayerData.getInstance().m_Money += (int)(m_data.m_Money*GameConfig.VipDiscount);
							PreFightManager.getInstance().m_UseMoney -= (int)(m_data.m_Money*GameConfig.VipDiscount);
						}
					}
					// Drops the first consume-log entry for this item; the break ends the scan
					// right after Remove shifts the list.
					for(int i = 0; i < LogMananger.getInstance().m_ConsumeLog.Count; ++i){
						if(LogMananger.getInstance().m_ConsumeLog[i].m_GoodsID == m_data.m_ID){
							LogMananger.getInstance().m_ConsumeLog.Remove(LogMananger.getInstance().m_ConsumeLog[i]);
							break;
						}
					}
				}
			}else{
				// Buy can fail for lack of funds, so the purchase sound plays only if the slot
				// ended up selected.
				Buy();
				if(isSeclect)
					SoundController.Play_A_Sound("u_shoping");
			}
			break;
		}
		// Every click, random-roll or not, updates the detail view and the currency display.
		PreFightManager.getInstance().SecletShopItem(m_data);
		ResourceManager.getInstance().m_Board.ReFeshResource();
	}
}
