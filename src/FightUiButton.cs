/*
 * Start button: sets the game-start flag, hides itself, shows the fly button and the other in-game
 * buttons, and plays a sound.
 */
using UnityEngine;

public class FightUiButton : MonoBehaviour {

	void OnClick()
	{
		GameData._GameStart = true;
		gameObject.SetActive(false);
		ButtonManager.getInstance().m_Flybutton.gameObject.SetActive(true);
		ButtonManager.getInstance().ShowButton(true);
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
	}
}
