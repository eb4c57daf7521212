/*
 * Handles a click that leaves the main board for the capsule toy board: when operations are
 * unlocked it hides the main and resource boards, refreshes and shows the capsule toy board, then
 * plays a click sound.
 */
using UnityEngine;
using com.solreRen.Board;
using com.solreRen.Manager;
using com.solreRen.Data;

public class ActivityButton : MonoBehaviour {

	public ActivityButton()
	{
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick () {
		if (!GameManager.getInstance().OpUnLock) return;
		MainGameManager.getInstance().m_Board.Show(false, MainGameManager.getInstance().EndDel);
		ResourceManager.getInstance().m_Board.gameObject.SetActive(false);
		CapsuleToysManager.getInstance().ShowAllText();
		CapsuleToysManager.getInstance().m_Board.Show(true);
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
	}
}
