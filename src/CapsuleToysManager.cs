/*
 * Drives the capsule-toy egg board. Each egg button calls OpenEgg with its cost, its cost type,
 * its prize pool and its collider. OpenEgg charges gold or diamonds, draws a weighted prize from
 * the entries the player does not already own as a role or pet, and credits that prize. It then
 * locks every button, spawns a light effect and asks the board to show the gift, and finally saves
 * and refreshes the resource labels. When funds are short, a tip board offers a jump to the gold
 * or diamond shop instead; m_Board must be assigned before any click.
 */
using UnityEngine;
using System.Collections.Generic;

public class CapsuleToysManager {

	private static CapsuleToysManager m_Manager;

	public CapsuleToysBoard m_Board;
	/// <summary>
	/// Set true together with disabling every button collider once a prize has been drawn.
	/// </summary>
	public bool isLockBtn;

	/// <summary>
	/// Amounts charged by OpenEgg and shown by ShowAllText; the matching cost types still come from
	/// CapsuleToys.capsuleToysConfigureData.
	/// </summary>
	public int goldEggCost;
	public int silverEggCost;
	public int bronzeEggCost;

	/// <summary>
	/// Prize text, clicked button object and spawned light effect, all kept after the latest draw.
	/// </summary>
	public string giftTip;
	public GameObject eggLishtSprite;
	public GameObject eggLight;

	private CapsuleToysManager()
	{
	}

	public static CapsuleToysManager getInstance()
	{
		if (m_Manager == null)
		{
			m_Manager = new CapsuleToysManager();
		}
		return m_Manager;
	}

	public void ShowAllText()
	{
		m_Board.goldCostText.text = goldEggCost.ToString();
		m_Board.silverCostText.text = silverEggCost.ToString();
		m_Board.bronzeCostText.text = bronzeEggCost.ToString();
		m_Board.coinNumText.text = PlayerData.getInstance().m_Money.ToString();
		m_Board.diamondNumText.text = PlayerData.getInstance().m_Diamonds.ToString();
	}

	/// <summary>
	/// Toggles the three egg buttons and the close button together, so while they are disabled the
	/// board cannot be closed either.
	/// </summary>
	public void EnableAllBtnCollider(bool b)
	{
		m_Board.goldBtnCollider.enabled = b;
		m_Board.silverBtnCollider.enabled = b;
		m_Board.copperBtnCollider.enabled = b;
		m_Board.closeBoardBtnCollider.enabled = b;
	}

	/// <summary>
	/// Resources.Load returns null for a missing path, and Instantiate then throws.
	/// </summary>
	public GameObject InstantePrefab(string path)
	{
		return GameObject.Instantiate(Resources.Load(path, typeof(GameObject))) as GameObject;
	}

	public void ClickGoldBtn()
	{
		OpenEgg(goldEggCost, CapsuleToys.capsuleToysConfigureData.GoldEggCostType, CapsuleToys.goldEggList, m_Board.goldBtnCollider);
	}

	public void ClickSilverBtn()
	{
		//第一次开白银蛋用简单奖池
		List<CapsuleToysData> pool = CapsuleToys.silverEggHardList;
		if (PlayerData.getInstance().m_ClickSilverBtnTimes == 0)
		{
			pool = CapsuleToys.silverEggEasyList;
		}
		// The counter only rises and is saved when the draw succeeds, so a purchase refused for
		// lack of funds keeps the easy pool for the next try.
		if (OpenEgg(silverEggCost, CapsuleToys.capsuleToysConfigureData.SilverEggCostType, pool, m_Board.silverBtnCollider))
		{
			PlayerData.getInstance().m_ClickSilverBtnTimes++;
			PlayerData.getInstance().SaveData();
		}
	}

	public void ClickBronzeBtn()
	{
		OpenEgg(bronzeEggCost, CapsuleToys.capsuleToysConfigureData.BronzeEggCostType, CapsuleToys.bronzeEggList, m_Board.copperBtnCollider);
	}

	/// <summary>
	/// Passed as the tip board's confirm callback: closes this board, shows the resource board and
	/// opens the diamond shop tab.
	/// </summary>
	public void GotoDiamondShop()
	{
		m_Board.Show(false);
		ResourceManager.getInstance().m_Board.gameObject.SetActive(true);
		ShopManager.getInstance().Show(true, SHOP_TYPE.DIAMOND);
	}

	public void GotoGoldShop()
	{
		m_Board.Show(false);
		ResourceManager.getInstance().m_Board.gameObject.SetActive(true);
		ShopManager.getInstance().Show(true, SHOP_TYPE.GOLD);
	}

	/// <summary>
	/// Returns false with nothing changed when funds are short; on success the cost is taken before
	/// the draw and true is returned.
	/// </summary>
	bool OpenEgg(int cost, int costType, List<CapsuleToysData> pool, BoxCollider btn)
	{
		PlayerData p = PlayerData.getInstance();
		// Cost type 6001 charges gold (m_Money); any other value charges diamonds.
		if (costType == 6001)
		{
			if (p.m_Money < cost)
			{
				ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, GotoGoldShop, null, UiProperties.GetDict("GoldError"));
				return false;
			}
			p.m_Money -= cost;
		}
		else
		{
			if (p.m_Diamonds < cost)
			{
				ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
				return false;
			}
			p.m_Diamonds -= cost;
		}

		//按权重抽取，已拥有的角色和侍宠不再抽中
		List<CapsuleToysData> list = new List<CapsuleToysData>();
		int total = 0;
		foreach (CapsuleToysData c in pool)
		{
			if (!p.CheckHaveRole(c.ID) && !p.CheckHavePet(c.ID))
			{
				list.Add(c);
				total += c.Weight;
			}
		}
		// Integer Random.Range excludes the upper bound, so r lies in [0, total). With weights 10,
		// 30 and 60 and r = 35, the loop gives 35-10=25 and then 25-30=-5, so the second entry
		// wins; each entry wins with probability weight/total.
		int r = Random.Range(0, total);
		CapsuleToysData gift = null;
		foreach (CapsuleToysData c in list)
		{
			r -= c.Weight;
			if (r < 0)
			{
				gift = c;
				break;
			}
		}

		// Prize ID 6001 adds gold and 6002 adds diamonds; any other ID becomes a role or a pet
		// when it is found in that shop list, otherwise Num copies of an item.
		switch (gift.ID)
		{
		case 6001:
			p.m_Money += gift.Num;
			break;
		case 6002:
			p.m_Diamonds += gift.Num;
			break;
		default:
			if (ShopData.m_RoleShopList.Exists(g => g.m_ID == gift.ID))
			{
				p.AddRole(gift.ID);
			}
			else if (ShopData.m_PetShopList.Exists(g => g.m_ID == gift.ID))
			{
				p.AddPet(gift.ID);
			}
			else
			{
				p.AddItem(gift.ID, gift.Num);
			}
			break;
		}

		// For example, a name key that resolves to a coin name with Num 50 gives that name
		// followed by " X50".
		giftTip = UiProperties.GetDict(gift.NameKey) + " X" + gift.Num.ToString();
		eggLishtSprite = btn.gameObject;
		eggLight = InstantePrefab("Prefabs/UI/egg_light");
		// The light is parented under the board's eggLightParent but placed at the clicked
		// button's world position.
		eggLight.transform.parent = m_Board.eggLightParent;
		eggLight.transform.position = btn.transform.position;
		// Input is locked before the gift is shown so no second egg can be opened while it is on
		// screen.
		isLockBtn = true;
		EnableAllBtnCollider(false);
		m_Board.ShowGift();

		// Saving after both the charge and the prize puts them on disk together; the board texts
		// and the shared resource board are refreshed afterwards.
		p.SaveData();
		ShowAllText();
		ResourceManager.getInstance().m_Board.ReFeshResource();
		return true;
	}
}
