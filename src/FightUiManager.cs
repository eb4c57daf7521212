/*
 * Singleton relay between game logic and the fight HUD. The HUD boards register themselves in its
 * fields, and its methods push distance, score, milestone signs, floating score labels, the
 * speed-up effect and used-item icons to them.
 */
using UnityEngine;

public class FightUiManager {

	private static FightUiManager m_Manager;
	public SouceBoard m_SouceBoard;
	public SpeedUpBoard m_SpeedUpBoard;
	public FightUiBoard m_FightUiBoard;

	private FightUiManager()
	{
	}

	public static FightUiManager getInstance()
	{
		if (m_Manager == null)
		{
			m_Manager = new FightUiManager();
		}
		return m_Manager;
	}

	public void ShowBeginGameButton()
	{
		m_FightUiBoard.m_BeginButton.SetActive(true);
	}

	public void SetDistnce()
	{
		// Truncated to a whole number, so 99.7 shows as 99.
		m_FightUiBoard.m_DistanceLabel.text = ((int)GameData._OnceDistance).ToString();
	}

	public void SetMark()
	{
		m_SouceBoard.m_SouceLabel.text = GameData._OnceGameMark.ToString();
	}

	public void ShowSignDistance()
	{
		m_FightUiBoard.ShowSignDistance();
	}

	public void ShowSignSorce()
	{
		m_FightUiBoard.ShowSignSorce();
	}

	public void ShowFlyLabel(int mark, Vector3 pos)
	{
		// Finds FlyLabelManager by object name on every call and gives the new label the base
		// fly's local scale.
		FlyLabelManager fl = GameObject.Find("FlyLabelManager").GetComponent<FlyLabelManager>();
		fl.ShowFly("+" + mark, pos, fl.m_BaseFly.transform.localScale);
	}

	public void ShowSpeedUp()
	{
		m_SpeedUpBoard.gameObject.SetActive(true);
		m_SpeedUpBoard.ShowEffect();
	}

	public void UsedItem(int itemId)
	{
		// Only items with use data under the Shop type reach the HUD; other IDs are ignored.
		UseItemData u = ItemData.FindItemUseData(itemId, ITEMDATA_TYPE.Shop);
		if (u != null)
		{
			m_FightUiBoard.ShowUsedItem(u);
		}
	}
}
