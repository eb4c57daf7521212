/*
 * Plain record of one best score, with its date stored as separate year, month and day ints, an
 * icon name and an int vip value.
 */
using UnityEngine;
using MiniJSON;

public class BestScore
{
	public int m_Score;
	public int m_Year;
	public int m_Month;
	public int m_Day;
	public string m_IconName;
	public int m_vip;
	public BestScore()
	{

	}
	public BestScore(int Score, int Year, int Month, int Day, string IconName, int vip)
	{
		m_Score = Score;
		m_Year = Year;
		m_Month = Month;
		m_Day = Day;
		m_IconName = IconName;
		m_vip = vip;
	}
}
