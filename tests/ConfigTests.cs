/*
 * Checks that the configuration loaders fill the game's static lists and settings exactly from the
 * StreamingAssets XML files, and that the loaded data agree with one another. Lists and Singles
 * pair each loaded collection or settings object with its file and element name. File, Text and
 * Records turn the XML and the loaded values into comparable strings. Snapshot joins every list's
 * records and every setting into one string list. That snapshot is taken before and after running
 * each builder again, which catches a loader that appends to its list instead of refilling it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

public class ConfigTests : Play
{
	// Each list a loader fills, with the file and the records it comes from.
	static List<Tuple<string, string, IEnumerable>> Lists()
	{
		var l = new List<Tuple<string, string, IEnumerable>>();
		// Each entry is the file name without ".xml", the element path under Configurations, and
		// the collection that loader fills.
		Action<string, string, IEnumerable> add = (f, n, e) => l.Add(Tuple.Create(f, n, e));
		add("UiProperties", "Text", UiProperties.UiPropertieDict);
		add("GlobalConfigurations", "Player", GlobalConfigData._Players);
		// The skills of all players are flattened into one list. It is compared with
		// "Player/PlayerSkill", an XPath that counts every PlayerSkill under every Player.
		add("GlobalConfigurations", "Player/PlayerSkill", GlobalConfigData._Players.SelectMany(p => p._PlayerSkill).ToList());
		add("GlobalConfigurations", "Enemy", GlobalConfigData._Enemys);
		add("GlobalConfigurations", "Goodie", GlobalConfigData._Goodies);
		add("GlobalConfigurations", "Pet", GlobalConfigData._Pets);
		add("GlobalConfigurations", "N_PlayerSkill", GlobalConfigData._PlayerSkillsList);
		add("GameConfigurations", "BronzeEgg", CapsuleToys.bronzeEggList);
		add("GameConfigurations", "SilverEggEasy", CapsuleToys.silverEggEasyList);
		add("GameConfigurations", "SilverEggHard", CapsuleToys.silverEggHardList);
		add("GameConfigurations", "GoldEgg", CapsuleToys.goldEggList);
		add("GameConfigurations", "NewPlayerCardItem", NewPlayerCardData.ItemList);
		add("LevelConfigurations", "SpeedUp", LevelConfigData._SpeedUp);
		add("ItemConfigurations", "ShopItem", ItemData.ShopItemList);
		add("ItemConfigurations", "ConcealItem", ItemData.ConcealItemList);
		add("ItemConfigurations", "RoleItem", ItemData.RoleItemList);
		add("ItemConfigurations", "GameItem", ItemData.GameItemList);
		add("ShopConfigurations", "HpGoods", ShopData.m_HpShopList);
		add("ShopConfigurations", "RoleGoods", ShopData.m_RoleShopList);
		add("ShopConfigurations", "PetGoods", ShopData.m_PetShopList);
		add("ShopConfigurations", "GoldGoods", ShopData.m_GoldShopList);
		add("ShopConfigurations", "DiamondGoods", ShopData.m_DiamondShopList);
		add("ShopConfigurations", "SecreGoods", ShopData.m_SecreGoodsList);
		add("TaskConfigurations", "GoldTask", TaskData.m_GoldTaskList);
		add("TaskConfigurations", "SilverTask", TaskData.m_SilverTaskList);
		add("TaskConfigurations", "BronzeTask", TaskData.m_BronzeTaskList);
		add("TaskConfigurations", "TaskGift", TaskData.m_GrowTaskGiftList);
		add("LoginRewardConfigurations", "LoginReward", RewardData.LoginRewardDataList);
		add("LoginRewardConfigurations", "VipReward", RewardData.VipRewardDataList);
		return l;
	}

	// The one-record settings, with the object (null: the static class) their fields go to.
	static List<Tuple<string, string, Type, object>> Singles()
	{
		// Item4 is the object whose fields are read. It is null where the fields are static
		// (ShopData, TaskData), and reflection then reads them with no instance.
		return new List<Tuple<string, string, Type, object>>
		{
			Tuple.Create("GlobalConfigurations", "GlobalSettings", typeof(GlobalConfigData.GlobalSettings), (object)GlobalConfigData._GlobalSetting),
			Tuple.Create("LevelConfigurations", "LevelSettings", typeof(LevelConfigData.LevelSettings), (object)LevelConfigData._LevelSettings),
			Tuple.Create("GameConfigurations", "CapsuleToysConfigure", typeof(CapsuleToysConfigureData), (object)CapsuleToys.capsuleToysConfigureData),
			Tuple.Create("ShopConfigurations", "ShopSettings", typeof(ShopData), (object)null),
			Tuple.Create("TaskConfigurations", "StonesShow", typeof(TaskData), (object)null),
		};
	}

	static XmlNode File(string name)
	{
		var doc = new XmlDocument();
		// Loads the XML file and returns its root Configurations node; the element paths in Lists
		// and Singles are relative to this node.
		doc.Load(Application.dataPath + "/StreamingAssets/" + name + ".xml");
		return doc.SelectSingleNode("Configurations");
	}

	static string Text(object v)
	{
		var e = v as IEnumerable;
		// Nested collections are flattened with commas. Scalars are formatted in the invariant
		// culture, so a float 1.5 prints "1.5" whatever the machine's locale.
		return e != null && !(v is string) ? string.Join(",", e.Cast<object>().Select(Text)) : Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	// A list's records, every field of each.
	static string Records(IEnumerable list)
	{
		// Dictionary entries and primitives are printed with ToString, for example "[key, value]".
		// Any other record becomes its public fields joined with "|", and records are joined with
		// ";".
		return string.Join(";", list.Cast<object>().Select(o => o is KeyValuePair<string, string> || o.GetType().IsPrimitive ? o.ToString()
			: string.Join("|", o.GetType().GetFields().Select(f => Text(f.GetValue(o))))));
	}

	// Each field of the one-record settings: the file's "name=value" and the loaded one.
	static IEnumerable<Tuple<string, string>> Fields()
	{
		foreach (var t in Singles())
			foreach (XmlAttribute a in File(t.Item1).SelectSingleNode(t.Item2).Attributes)
				yield return Tuple.Create(a.Name + "=" + a.Value, a.Name + "=" + Text(t.Item3.GetField(a.Name).GetValue(t.Item4)));
	}

	static List<string> Snapshot()
	{
		return Lists().Select(t => t.Item2 + "=" + Records(t.Item3)).Concat(Fields().Select(f => f.Item2)).ToList();
	}

	/// <summary>
	/// The first launch owns only role 1009 and no pets. The use lists are every other shop role,
	/// and every shop pet, followed by 9999. The free role and free pet are drawn from those, and
	/// exactly one role row is shown as free with a select button.
	/// </summary>
	[Fact]
	public void FirstLaunchOwnsRole1009AndRollsTodaysFreeRoleAndPetFromTheOthers()
	{
		Boot();
		Do("wait 1");
		var roles = ShopData.m_RoleShopList.Select(g => g.m_ID).Where(id => id != 1009).ToList();
		var pets = ShopData.m_PetShopList.Select(g => g.m_ID).ToList();
		Assert.Equal(new[] { 1009 }, Player.m_HaveRoleList);
		Assert.Empty(Player.m_HavePetList);
		Assert.Equal(roles.Concat(new[] { 9999 }), Player.m_UseRoleList);
		Assert.Equal(pets.Concat(new[] { 9999 }), Player.m_UsePetList);
		Assert.Contains(Player.m_FreeRoleID, roles);
		Assert.Contains(Player.m_FreePetID, pets);

		var free = Do("click RoleButton", "wait 1", "show").Split('\n').Where(l => l.Contains("<free use>")).ToList();
		Assert.Single(free);
		Assert.Contains("<role_" + Player.m_FreeRoleID + ">", free[0]);
		Assert.Contains("[SelectButton", free[0]);
	}

	[Fact]
	public void BootFillsEveryListFromTheFilesAndLoadingAgainLeavesThemTheSame()
	{
		Boot();
		Do("wait 1");
		foreach (var t in Lists())
		{
			int n = t.Item3.Cast<object>().Count();
			Assert.True(n > 0, t.Item2);
			// Both sides carry the list name, so a count mismatch reports which list failed.
			Assert.Equal(t.Item2 + "=" + File(t.Item1).SelectNodes(t.Item2).Count, t.Item2 + "=" + n);
		}
		foreach (var f in Fields()) Assert.Equal(f.Item1, f.Item2);

		var first = Snapshot();
		// Every builder runs again after Boot has loaded them once. The snapshot below must not
		// change, so loading twice may neither add nor reorder records.
		BuildUiProperties.getInstance().GetUiProperties();
		BuildGlobalConfigurations.getInstance().GetGlobelConfigurations();
		BuildGameConfigurations.getInstance().GetGameConfigurations();
		BuildLevelConfigurations.getInstance().GetLevelConfigurations();
		BuildItemConfigurations.getInstance().GetItemConfigurations();
		BuildShopConfigurations.getInstance().GetShopConfigurations();
		BuildTaskConfigurations.getInstance().GetTaskConfigurations();
		BuildLoginRewardConfigurations.getInstance().GetLoginRewardConfigurations();
		Assert.Equal(first, Snapshot());
	}

	/// <summary>
	/// Cross-file links are checked: player skill IDs must be role items, N_PlayerSkillID must be a
	/// listed skill, and shop roles and pets must exist as players and pets. Role 1009 must be in
	/// the role shop, the three task lists must be the same length, the first SpeedUp must start at
	/// 0 or before, and there must be at least 2 diamond packs and at least 4 secret Item goods.
	/// </summary>
	[Fact]
	public void TheDataHoldTogether()
	{
		Boot();
		Do("wait 1");
		var players = GlobalConfigData._Players.Select(p => p.ID).ToList();
		var roleItems = ItemData.RoleItemList.Select(i => i.m_ID).ToList();
		var skills = GlobalConfigData._PlayerSkillsList.Select(s => s.ID).ToList();
		foreach (var p in GlobalConfigData._Players)
		{
			foreach (var s in p._PlayerSkill.Where(s => s.SkillID != 0)) Assert.Contains(s.SkillID, roleItems);
			if (p.N_PlayerSkillID != 0) Assert.Contains(p.N_PlayerSkillID, skills);
		}
		Assert.Contains(1009, ShopData.m_RoleShopList.Select(g => g.m_ID));
		foreach (var g in ShopData.m_RoleShopList) Assert.Contains(g.m_ID, players);
		foreach (var g in ShopData.m_PetShopList) Assert.Contains(g.m_ID, GlobalConfigData._Pets.Select(p => p.ID));
		Assert.Equal(TaskData.m_GoldTaskList.Count, TaskData.m_SilverTaskList.Count);
		Assert.Equal(TaskData.m_GoldTaskList.Count, TaskData.m_BronzeTaskList.Count);
		Assert.True(LevelConfigData._SpeedUp[0].StartMeters <= 0);
		Assert.True(ShopData.m_DiamondShopList.Count >= 2);
		Assert.True(ShopData.m_SecreGoodsList.Count(g => g.GoodsType == SECRE_GOODS_TYPE.Item) >= 4);
	}
}
