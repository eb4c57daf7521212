/// <summary>
/// Lazily created singleton that settles a finished run when showing the result panel: it checks
/// grow tasks, adds the run's gold, records last and highest score, adds the truncated distance,
/// submits a dated daily best score with the role icon and VIP flag, saves and logs the end of the
/// game, then shows the board. Hiding skips all of that and only hides the board. The board must
/// already have registered itself in m_Board before either call.
/// </summary>
public class BalanceManager {

	private static BalanceManager m_Manager;
	public BalanceBoard m_Board;

	private BalanceManager()
	{
	}

	public static BalanceManager getInstance()
	{
		if (m_Manager == null)
		{
			m_Manager = new BalanceManager();
		}
		return m_Manager;
	}

	public void Show(bool b)
	{
		if (b)
		{
			PlayerData p = PlayerData.getInstance();
			int mark = Loop.CalculateGameTotalMark();
			System.DateTime now = System.DateTime.Now;
			TaskData.CheckCurrentGrowTaskisFinishAtBalance();
			p.m_Money += Loop.CalculateGameTotalGolds();
			p.m_LastSroce = mark;
			if (mark > p.m_HighestScores)
			{
				p.m_HighestScores = mark;
			}
			p.m_TotalDistance += (int)GameData._OnceDistance;
			p.CheckEveryDayBestSroce(new BestScore(mark, now.Year, now.Month, now.Day, p.m_CurrentSelectRoleID + "_icon", p.m_Vip));
			p.SaveData();
			LogMananger.getInstance().AddEndGameLog();
		}
		m_Board.Show(b);
	}
}
