/*
 * Scrolls this trail piece left by GameData._NowSpeed each physics step, except while the game is
 * paused or the revive or balance board is shown. It is destroyed once x is below -7.
 */
using UnityEngine;

public class Tails : MonoBehaviour {

	void Start () {
	
	}

	void FixedUpdate () {
	
		if (GameData._GamePause) {
			return;
		}

		if (GameData._GameDiePause) {
			return;
		}

		if (ReviveManager.getInstance().m_Board.gameObject.activeSelf)
		{
			return;
		}
		
		if (BalanceManager.getInstance().m_Board.gameObject.activeSelf) 
		{
			return;
		}

		// The move is per step and is not scaled by time.
		gameObject.transform.position += Vector3.left * GameData._NowSpeed ;

		if (gameObject.transform.position.x < -7f) {
			Destroy(gameObject);
		}

	}
}
