/*
 * Click handler on the result panel: records whether the RankButton was the one pressed, shows the
 * loading object, and loads scene index 2 asynchronously.
 */
using UnityEngine;

public class BalanceButton : MonoBehaviour {

	void OnClick()
	{
		GameManager.getInstance().IntoRank = transform.name == "RankButton";
		BalanceManager.getInstance().m_Board.m_LoadingObj.SetActive(true);
		Application.LoadLevelAsync(2);
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
	}
}
