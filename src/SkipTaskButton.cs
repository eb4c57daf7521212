/*
 * Handles the two buttons of the skip-task board, told apart by object name and ignored while
 * OpUnLock is false. OK pays MainGameManager's skip price in diamonds, marks the task chosen by
 * m_SkipCurrentIndex as finished, counts it, redraws the boards, saves and closes. With too few
 * diamonds it opens the not-enough board, which leads to the diamond shop. Close only hides the
 * board.
 */
using UnityEngine;

public class SkipTaskButton : MonoBehaviour {

	private void OnClick()
	{
		if(!GameManager.getInstance().OpUnLock)
		{
			return;
		}
		switch(name)
		{
		case "OKButton":
			// A balance equal to the price is enough; only a smaller one is refused.
			if(PlayerData.getInstance().m_Diamonds < MainGameManager.getInstance().m_SkipDiamonds)
			{
				ShopManager.getInstance().m_NotEnoughTipsBoard.Show(true, ShopManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
				break;
			}
			PlayerData.getInstance().m_Diamonds -= MainGameManager.getInstance().m_SkipDiamonds;
			switch((TASKLEVEL)MainGameManager.getInstance().m_SkipCurrentIndex)
			{
			case TASKLEVEL.GOLD:
				PlayerData.getInstance().m_GrowGoldTaskisState = TASKSTATE.finish;
				break;
			case TASKLEVEL.SILVER:
				PlayerData.getInstance().m_GrowSilverTaskState = TASKSTATE.finish;
				break;
			case TASKLEVEL.BRONZE:
				PlayerData.getInstance().m_GrowBronzeTaskState = TASKSTATE.finish;
				break;
			}
			PlayerData.getInstance().m_FinishTaskNum++;
			MainGameManager.getInstance().m_Board.ReFreshTask();
			ResourceManager.getInstance().m_Board.ReFeshResource();
			PlayerData.getInstance().SaveData();
			MainGameManager.getInstance().m_SkipTaskBoard.gameObject.SetActive(false);
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_shoping");
			break;
		case "CloseButton":
			MainGameManager.getInstance().m_SkipTaskBoard.gameObject.SetActive(false);
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
			break;
		}
	}
}
