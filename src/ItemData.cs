/*
 * Keeps four static lists of item data, one per ITEMDATA_TYPE, and looks up an item by ID within
 * the list that the type selects.
 */
using System.Collections.Generic;

public enum ITEMDATA_TYPE{
	Game,	//游戏内
	Shop,	//商店
	ConCeal, //隐藏
	RoleItem,
}

public class ItemData
{
	/// <summary>
	/// These lists are static and shared by every caller; FindItemUseData only reads them and never
	/// adds to them.
	/// </summary>
	public static List<UseItemData> GameItemList = new List<UseItemData>();
	public static List<UseItemData> ShopItemList = new List<UseItemData>();
	public static List<UseItemData> ConcealItemList = new List<UseItemData>();
	public static List<UseItemData> RoleItemList = new List<UseItemData>();

	//查找要使用的道具的数据
	public static UseItemData FindItemUseData(int ID, ITEMDATA_TYPE type)
	{
		// Each case is a linear scan where the first item with a matching m_ID wins, so a
		// duplicate ID hides later entries; an empty list, an unmatched ID or a value outside the
		// four cases all end at return null.
		switch (type)
		{
			case ITEMDATA_TYPE.Game:
				foreach (UseItemData item in GameItemList)
				{
					if (item.m_ID == ID)
					{
						return item;
					}
				}
				break;
			case ITEMDATA_TYPE.Shop:
				foreach (UseItemData item in ShopItemList)
				{
					if (item.m_ID == ID)
					{
						return item;
					}
				}
				break;
			case ITEMDATA_TYPE.ConCeal:
				foreach (UseItemData item in ConcealItemList)
				{
					if (item.m_ID == ID)
					{
						return item;
					}
				}
				break;
			case ITEMDATA_TYPE.RoleItem:
				foreach (UseItemData item in RoleItemList)
				{
					if (item.m_ID == ID)
					{
						return item;
					}
				}
				break;
		}
		return null;
	}
}
