/*
 * Singleton that shows or hides the revive board and pauses the game while it is open; Revive
 * resumes play, and AgainOnce closes the board and opens the balance board.
 */
using UnityEngine;
using com.solreRen.Board;
using com.solreRen.Manager;
using com.solreRen.Data;

public class ReviveManager {
	//static manager
	
	private static ReviveManager m_Manager;
	public ReviveBoard m_Board;
	
	private ReviveManager()
	{
	}
	
	public static ReviveManager getInstance()
	{
		if(m_Manager == null)
		{
			m_Manager = new ReviveManager();
		}
		return m_Manager;
	}
	
	public void Show(bool b)
	{
		if(m_Board == null)
		{
			Debug.Log("m_Board = null");
			return;
		}
		
		GameData._GamePause = b;
		m_Board.Show(b);
	}
	
	public void Revive()
	{
		GameData._GamePause = false;
		Show(false);
	}
	
	public void AgainOnce()
	{
		Show(false);
        BalanceManager.getInstance().Show(true);
    }
}
