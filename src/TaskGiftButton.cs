/*
 * Routes the gift board's buttons by object name while OpUnLock is true. GetButton claims the gift
 * and CloseButton hides the board, each with its own sound.
 */
using UnityEngine;

public class TaskGiftButton : MonoBehaviour {

	private void OnClick()
	{
		if(!GameManager.getInstance().OpUnLock)
		{
			return;
		}
		switch(name)
		{
		case "GetButton":
			MainGameManager.getInstance().m_TaskGiftBoard.GetGift();
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_open_treasure");
			break;
		case "CloseButton":
			MainGameManager.getInstance().m_TaskGiftBoard.Show(false);
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
			break;
		}
	}
}
