/*
 * Board for the growth-task gift, registered with MainGameManager at Awake. It shows the gift at
 * the player's m_GrowTaskGiftIndex: finished tasks over the tasks needed, the diamond reward and
 * the tips. The get button appears once enough tasks are finished. GetGift pays the reward, moves
 * on to the next gift, saves and redraws.
 */
using UnityEngine;

public class TaskGiftBoard : MonoBehaviour {

	public tk2dTextMesh m_TaskNumLabel;
	public tk2dTextMesh m_NumLabel;
	public tk2dTextMesh m_TipsLabel;
	public GameObject m_GetButton;

	void Awake()
	{
		MainGameManager.getInstance().m_TaskGiftBoard = this;
		gameObject.SetActive(false);
	}

	public void Show(bool b)
	{
		gameObject.SetActive(b);
		if(b)
		{
			ReFresh();
			transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f),
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f);
		}
	}

	void ReFresh()
	{
		GrowTaskGiftData g = TaskData.m_GrowTaskGiftList[PlayerData.getInstance().m_GrowTaskGiftIndex];
		m_TaskNumLabel.text = PlayerData.getInstance().m_FinishTaskNum.ToString() + "/" + g.m_TaskNum.ToString();
		m_NumLabel.text = "X" + g.m_RewardDiamonds.ToString();
		m_TipsLabel.text = UiProperties.GetDict(g.m_GiftTipsKey);
		m_GetButton.SetActive(PlayerData.getInstance().m_FinishTaskNum >= g.m_TaskNum);
	}

	public void GetGift()
	{
		PlayerData.getInstance().m_Diamonds += TaskData.m_GrowTaskGiftList[PlayerData.getInstance().m_GrowTaskGiftIndex].m_RewardDiamonds;
		// The index stays at the last gift once it gets there; with 3 gifts it goes 0, 1, 2 and
		// then remains 2.
		if(PlayerData.getInstance().m_GrowTaskGiftIndex < TaskData.m_GrowTaskGiftList.Count - 1)
		{
			PlayerData.getInstance().m_GrowTaskGiftIndex++;
		}
		MainGameManager.getInstance().m_Board.ReFreshTask();
		ResourceManager.getInstance().m_Board.ReFeshResource();
		PlayerData.getInstance().SaveData();
		ReFresh();
	}
}
