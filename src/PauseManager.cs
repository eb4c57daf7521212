/*
 * Singleton that shows or hides the pause board registered by PauseBoard and sets the global pause
 * flag when the board opens.
 */
using UnityEngine;

public class PauseManager {
	
	private static PauseManager m_Manager;
	public PauseBoard m_Board;
	
	private PauseManager()
	{
		
	}
	public static PauseManager getInstance()
	{
		if (m_Manager == null)
		{
			m_Manager = new PauseManager();
		}
		return m_Manager;
	}

    public void Show(bool b)
    {
        if (m_Board == null)
        {
            Debug.Log("PauseBoard is null");
            return;
        }
        if (!b)
        {
            m_Board.Show(false);
            return;
        }
        // Opening is refused while the player is dead and GameData._DieRunning is false, and also
        // while AppQuit.WinNow is set.
        if (PlayerBase.F_Die && !GameData._DieRunning)
        {
            return;
        }


            if (b && !AppQuit.WinNow)
            {
                m_Board.Show(true);
                GameData._GamePause = true;
            }
        
    }
}
