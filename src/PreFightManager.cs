/*
 * Lazily created singleton holding the pre-fight state shared by the board, its item slots and its
 * buttons, which register their components into its fields. Item purchases stay pending in
 * m_PreBuyItemList with their cost already taken from the balance; closing the board through
 * Show(false) calls SettlementAccounts, which adds them to the inventory and saves. IntoGame then
 * runs PreFightItemFilter, which turns the selected slots into the final item list by consuming
 * inventory, keeping the highest-priced item of each type and applying any random item or pet
 * rolled earlier.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreFightManager {

	private static PreFightManager m_Manager;
	public PreFightBoard m_Board;
	/// <summary>
	/// Running totals of gold and diamonds charged for pending purchases; deselections subtract
	/// from them and SettlementAccounts resets both to 0.
	/// </summary>
	public int m_UseMoney;
	public int m_UseDiamond;
	public PreNotEnoughTipsBoard m_NotEnoughTipsBoard;
	/// <summary>
	/// IDs paid for but not yet in the inventory; an ID appears once per purchase.
	/// </summary>
	public List<int> m_PreBuyItemList = new List<int>();
	/// <summary>
	/// Items actually used in the next game, rebuilt by PreFightItemFilter.
	/// </summary>
	public List<UseItemData> m_DestUseItemList = new List<UseItemData>();
	public UseItemData m_SeclectLuckItem;
	public int m_CurrentGameUseRoleID;
	public int m_CurrentGameUsePetID;
	public RANDOM_TYPE m_randomType;
	public bool m_HaveRandomItem;
	public bool m_HaveRandomPet;

	private PreFightManager()
	{
	}

	/// <summary>
	/// The first call also loads the item configurations; later calls reuse the same instance.
	/// </summary>
	public static PreFightManager getInstance()
	{
		if (m_Manager == null)
		{
			m_Manager = new PreFightManager();
			//读取物品配置
			BuildItemConfigurations.getInstance().GetItemConfigurations();
		}
		return m_Manager;
	}
	public void Show(bool b, EZAnimation.CompletionDelegate del)
	{
		// Hiding also settles pending purchases, whatever callback is passed.
		m_Board.Show(b, del);
		if(!b){
			//完成售卖订单
			SettlementAccounts();
		}
	}
	public void GotoDiamondShop(){
		m_Board.gameObject.SetActive(false);
		ShopManager.getInstance().Show(true, SHOP_TYPE.DIAMOND);
	}
	public void GotoGoldShop(){
		m_Board.gameObject.SetActive(false);
		ShopManager.getInstance().Show(true, SHOP_TYPE.GOLD);
	}
	//选中的玩具详情反馈
	public void SecletShopItem(UseItemData u){
		m_Board.SecletShopItem(u);
	}
	public void PreFightEndDel(EZAnimation e)
	{
		m_Board.gameObject.SetActive(false);
	}
	public void PreFightEndDelGotoPre(EZAnimation e)
	{
		m_Board.gameObject.SetActive(false);
		MainGameManager.getInstance().Show(true, null);
	}
	public void RandomLuck(ITEMUSETYPE type){
		if(type == ITEMUSETYPE.RANDOM_ITEM){
			// Random.Range with ints excludes the upper bound, so the stored index runs from 0 to
			// Count-1, e.g. 0 to 4 for 5 concealed items; elsewhere -1 means no roll is waiting.
			int index = ItemData.ConcealItemList.Count;
			PlayerData.getInstance().m_LuckItem = Random.Range(0, index);
			m_Board.ShowLuckItem(true);
		}else{
			int index = ShopData.m_PetShopList.Count;			
			PlayerData.getInstance().m_LuckPet = Random.Range(0, index);
			// Only the pet roll is saved right away; the item roll is not saved here.
			PlayerData.getInstance().SaveData();
			m_Board.ShowLuckPet(true);
		}
	}
	//结算
	public void SettlementAccounts(){
		//装入背包
		foreach(int i in m_PreBuyItemList){
			// Each occurrence of an ID adds one to its inventory count, creating the entry on the
			// first purchase.
			if(PlayerData.getInstance().m_ItemDic.ContainsKey(i)){
				PlayerData.getInstance().m_ItemDic[i] += 1;
			}else{
				PlayerData.getInstance().m_ItemDic.Add(i, 1);
			}
		}
		m_UseMoney = 0;
		m_UseDiamond = 0;
		m_PreBuyItemList.Clear();
		PlayerData.getInstance().SaveData();
	}
	//道具过滤
	public void PreFightItemFilter(){
		// Rebuilds the random flags, the used-item list and the remembered IDs that
		// PreFightItem.ReFresh selects again next time.
		m_HaveRandomItem = false;
		m_HaveRandomPet = false;
		//实际使用的道具列表过滤
		m_DestUseItemList.Clear();
		PlayerData.getInstance().m_MemoryUseItemList.Clear();
		
		//加入使用道具ID
		foreach(PreFightItem p in m_Board.m_PreFightItemObjList){
			if(p.isSeclect){
				m_DestUseItemList.Add(p.m_data);
				PlayerData.getInstance().m_MemoryUseItemList.Add(p.m_data.m_ID);
			}
		}
	
		//消耗库存道具
		int[] itemIDs = new int[PlayerData.getInstance().m_ItemDic.Keys.Count];
		// Keys are copied first so the loop can write to m_ItemDic without enumerating its live
		// key collection.
		PlayerData.getInstance().m_ItemDic.Keys.CopyTo(itemIDs, 0);
		foreach(UseItemData u in m_DestUseItemList){
			foreach(int i in itemIDs){
				UseItemData shopItem = ItemData.FindItemUseData(i, ITEMDATA_TYPE.Shop);
				// Compares references: each selected item takes one unit from every inventory key
				// whose shop data is that same object.
				if(u == shopItem){
					PlayerData.getInstance().m_ItemDic[i] -= 1;
				}
			}
		}
		//同类道具过滤
		for(int i = 0; i < m_DestUseItemList.Count; ++i){
			// For each type only the items with the highest m_Diamond survive; a cheaper one goes
			// back to the inventory and is removed. Removing index j shifts later items down, so i
			// is decremented when j < i and j steps back to revisit the slot. Example: type A at 8
			// and 5 diamonds, with i on 8 and j on 5, removes the 5; equal prices are both kept
			// because the test is strict.
			for(int j = 0; j < m_DestUseItemList.Count; ++j){
				if(m_DestUseItemList[i].m_Type == m_DestUseItemList[j].m_Type){
					if(m_DestUseItemList[i].m_Diamond > m_DestUseItemList[j].m_Diamond){
						PlayerData.getInstance().m_ItemDic[m_DestUseItemList[j].m_ID] += 1;
						m_DestUseItemList.Remove(m_DestUseItemList[j]);
						if(j < i) --i;
						--j;
					}
				}
			}
		}
		
		//判断随机道具
		if(PlayerData.getInstance().m_LuckItem != -1){
			//有备用道具
			m_HaveRandomItem = true;
			bool isExist = false;
			// A pending random item replaces the first selected item of the same type, which goes
			// back to the inventory, or is appended if no item shares its type; m_LuckItem is
			// reset to -1 either way.
			UseItemData luckItem = ItemData.ConcealItemList[PlayerData.getInstance().m_LuckItem];
			for(int i = 0; i < m_DestUseItemList.Count; ++i){
				if(luckItem.m_Type == m_DestUseItemList[i].m_Type){
					//替换该类现有道具
					PlayerData.getInstance().m_ItemDic[m_DestUseItemList[i].m_ID] += 1;
					m_DestUseItemList[i] = luckItem;
					PlayerData.getInstance().m_LuckItem = -1;
					isExist = true;
					break;
				}
			}
			if(!isExist){
				m_DestUseItemList.Add(luckItem);
				PlayerData.getInstance().m_LuckItem = -1;
			}
		}
		//替换免费角色
		if(Loop.PlayerID == PlayerData.getInstance().m_FreeRoleID){
			// Running the filter uses up the free role: its ID leaves m_UseRoleList and the free
			// ID is reset to 0.
			if(PlayerData.getInstance().m_UseRoleList.Contains(Loop.PlayerID)){
				PlayerData.getInstance().m_UseRoleList.Remove(Loop.PlayerID);
			}
			PlayerData.getInstance().m_FreeRoleID = 0;
			PlayerData.getInstance().m_CurrentSelectRoleID = 1009;
		}
		//替换免费宠物
		if(Loop.PetID == PlayerData.getInstance().m_FreePetID){
			// Tested before the random pet below overwrites Loop.PetID, so it compares against the
			// pet the player chose.
			if(PlayerData.getInstance().m_UsePetList.Contains(Loop.PetID)){
				PlayerData.getInstance().m_UsePetList.Remove(Loop.PetID);
			}
			PlayerData.getInstance().m_FreePetID = 0;
			PlayerData.getInstance().m_CurrentSelectPetID = 0;
		}
		//判断随机宠物
		if(PlayerData.getInstance().m_LuckPet != -1){
			// The rolled pet replaces Loop.PetID for this game and is used up by resetting
			// m_LuckPet to -1.
			m_HaveRandomPet = true;
			Loop.PetID = ShopData.m_PetShopList[PlayerData.getInstance().m_LuckPet].m_ID;
			PlayerData.getInstance().m_LuckPet = -1;
			if(PlayerData.getInstance().m_UsePetList.Contains(Loop.PetID)){
				PlayerData.getInstance().m_UsePetList.Remove(Loop.PetID);
			}
		}

		// Records the role and pet after all the replacements above.
		m_CurrentGameUseRoleID = Loop.PlayerID;
		m_CurrentGameUsePetID = Loop.PetID;
		PlayerData.getInstance().SaveData();
	}

	//进入游戏
	public void IntoGame()
	{
		// Order matters: Show(false) settles pending purchases into m_ItemDic before
		// PreFightItemFilter consumes stock from it.
		MainGameManager.getInstance().Show(false, null);
		getInstance().Show(false, null);
		
		PreFightItemFilter();
	}

	public void GameActive(){
		// Calls the static Pay method of the Java payment class through Unity's JNI bridge,
		// passing ShopData.m_ActivePayIndex as a string; this works only in an Android build.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				AndroidJavaObject javaClass = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass");
				javaClass.CallStatic("Pay",ShopData.m_ActivePayIndex.ToString());
			}
		}
	}
}
