/*
 * In-run HUD that registers with FightUiManager on wake and hides the begin button and the
 * used-item icon. During play it shows milestone signs for distance and score, countdown bars for
 * active items, and a brief icon the first time each item is used. Milestone signs come from
 * ShowSign, which walks a threshold list forward from a saved index.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightUiBoard : MonoBehaviour {

	public tk2dTextMesh m_DistanceLabel;
	public GameObject m_BeginButton;
	public List<ItemTimeBar> m_BaseItemPosList;
	public ItemTimeBar m_BigTimeBar;
	public SignBoard m_DistanceSign;
	public SignBoard m_SorceSign;
	public tk2dSprite m_UsedItemIcon;

	/// <summary>
	/// The next unreached entry in each milestone list; these indexes only grow, so a sign never
	/// repeats while this board lives.
	/// </summary>
	private int m_DistanceIndex = 0;
	private int m_SorceIndex = 0;
	private List<int> m_UsedItemList = new List<int>();

	private void Awake()
	{
		FightUiManager.getInstance().m_FightUiBoard = this;
		m_BeginButton.SetActive(false);
		m_UsedItemIcon.gameObject.SetActive(false);
	}

	public void ShowSignDistance()
	{
		m_DistanceIndex = ShowSign(m_DistanceSign, TaskData.m_MileStonesShowList, m_DistanceIndex, GameData._OnceDistance);
	}

	public void ShowSignSorce()
	{
		m_SorceIndex = ShowSign(m_SorceSign, TaskData.m_SroceStonesShowList, m_SorceIndex, GameData._OnceGameMark);
	}

	/// <summary>
	/// Steps past every threshold the value has reached and shows only the last one passed.
	/// Example: with list 100, 500, 1000, index 0 and value 600, i stops at 2, the sign shows 500
	/// and 2 is returned; a later call with 700 shows nothing. The loop stops at the first unmet
	/// entry, so the list needs to be ascending.
	/// </summary>
	private int ShowSign(SignBoard sign, List<int> list, int index, float value)
	{
		int i = index;
		while (i < list.Count && value >= list[i])
		{
			i++;
		}
		if (i > index)
		{
			sign.ShowSign(list[i - 1]);
		}
		return i;
	}

	public void ShowBigTimeBar(int ID, float durationTime)
	{
		m_BigTimeBar.Show(ID, durationTime, GetIconName(ID), 0, false);
	}

	/// <summary>
	/// Reuses the bar already showing this ID; otherwise takes the first hidden bar in list order;
	/// when every bar shows some other ID, the request is dropped.
	/// </summary>
	public void ShowItemTimeBar(int ID, float durationTime, int SprintDis, bool isSprint)
	{
		ItemTimeBar bar = null;
		foreach (ItemTimeBar item in m_BaseItemPosList)
		{
			if (item.ishow && item.m_ID == ID)
			{
				bar = item;
				break;
			}
			if (!item.ishow && bar == null)
			{
				bar = item;
			}
		}
		if (bar != null)
		{
			bar.Show(ID, durationTime, GetIconName(ID), SprintDis, isSprint);
		}
	}

	/// <summary>
	/// The icon is the matching goodie's PrefabName; an unknown ID gives an empty name.
	/// </summary>
	private string GetIconName(int ID)
	{
		foreach (GlobalConfigData.Goodie g in GlobalConfigData._Goodies)
		{
			if (g.ID == ID)
			{
				return g.PrefabName;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Each item ID shows its icon at most once per board; Invoke hides the icon after 2 seconds by
	/// calling HideUsedItem by name, so renaming that method breaks the hide.
	/// </summary>
	public void ShowUsedItem(UseItemData u)
	{
		if (m_UsedItemList.Contains(u.m_ID))
		{
			return;
		}
		m_UsedItemList.Add(u.m_ID);
		m_UsedItemIcon.SetSprite(u.m_IconName);
		m_UsedItemIcon.gameObject.SetActive(true);
		Invoke("HideUsedItem", 2.0f);
	}

	private void HideUsedItem()
	{
		m_UsedItemIcon.gameObject.SetActive(false);
	}
}
