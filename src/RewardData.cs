/*
 * Defines reward entries for login, vip, event and egg rewards, kept in static lists grouped by
 * reward kind and, for eggs, by tier.
 */
using System.Collections.Generic;

/// <summary>
/// Egg tiers, where each EggRewardData records its own tier in m_EggType.
/// </summary>
public enum EGGTYPE
{
	Bronze,
	Silver,
	Gold,
}

/// <summary>
/// Normal, vip and event rewards all share this shape: an item ID, a count and an icon name.
/// </summary>
public class LoginRewardData
{
	public int m_ID = 0;		///道具
	public int m_Num = 0;		///数量
	public string m_IconName = string.Empty;    ///图标名
}

public class EggRewardData
{
	public int m_ID = 0;		///道具
	public int m_Num = 0;		///数量
	public int m_Weight = 0;	///权重
	public EGGTYPE m_EggType;
	public string m_IconName = string.Empty;    ///图标名
	public string m_NameKey = string.Empty;     ///名字
}


/// <summary>
/// 奖励数据
/// </summary>
public class RewardData
{
	///普通奖励
	public static List<LoginRewardData> LoginRewardDataList = new List<LoginRewardData>();
	///vip奖励
	public static List<LoginRewardData> VipRewardDataList = new List<LoginRewardData>();
	///活动奖励
	public static List<LoginRewardData> ActivceRewardDataList = new List<LoginRewardData>();

	///铜奖蛋槽奖励
	public static List<EggRewardData> BronzeEggList = new List<EggRewardData>();
	///银奖蛋槽奖励
	public static List<EggRewardData> SilverEggList = new List<EggRewardData>();
	///金奖蛋槽奖励
	public static List<EggRewardData> GoldEggList = new List<EggRewardData>();
}
