using UnityEngine;

/// <summary>
/// Singleton that holds the main-menu boards, registered by their Awake methods, and supplies
/// completion callbacks for board animations. EndDel and EndDelGotoPre deactivate the board, the
/// latter then opening the pre-fight screen, and RemoveLock lifts the input lock.
/// </summary>
public class MainGameManager {
	
	//单例模式
    private static MainGameManager m_Manager;

    //主UI界面
    public MainGameBoard m_Board;
    public SkipTaskBoard m_SkipTaskBoard;
    public TaskGiftBoard m_TaskGiftBoard;
	
    /// <summary>
    /// Set by SkipTaskBoard.Show with the task index and diamond cost on display.
    /// </summary>
    public int m_SkipCurrentIndex;
    public int m_SkipDiamonds;
	
    private MainGameManager()
    {
    }

    public static MainGameManager getInstance()
    {
        if (m_Manager == null)
        {
            m_Manager = new MainGameManager();
        }
        return m_Manager;
    }
	
    public void Show(bool b, EZAnimation.CompletionDelegate del)
    {
		if(m_Board == null)
		{
			Debug.Log("m_Board is null");
			return;
		}
    	m_Board.Show(b, del);
    }
	
	public void EndDel(EZAnimation e)
    {
        m_Board.gameObject.SetActive(false);
    }
	
	public void EndDelGotoPre(EZAnimation e)
    {
        m_Board.gameObject.SetActive(false);
        PreFightManager.getInstance().Show(true, null);
    }
	
	public void RemoveLock(EZAnimation e)
	{
		GameManager.getInstance().OpUnLock = true;
	}
}
