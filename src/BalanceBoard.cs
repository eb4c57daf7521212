/*
 * End-of-run result panel that registers itself with BalanceManager on wake and starts hidden;
 * when shown, it fills its score, distance and gold labels from the finished run.
 */
using UnityEngine;

public class BalanceBoard : MonoBehaviour {

	public GameObject m_LoadingObj;
	public tk2dTextMesh m_SorceLabel;
	public tk2dTextMesh m_DistanceLabel;
	public tk2dTextMesh m_GoldLabel;

	private void Awake()
	{
		BalanceManager.getInstance().m_Board = this;
		m_LoadingObj.SetActive(false);
		gameObject.SetActive(false);
	}

	public void Show(bool b)
	{
		gameObject.SetActive(b);
		if (!b)
		{
			return;
		}
		m_SorceLabel.text = Loop.CalculateGameTotalMark().ToString();
		// The int cast truncates, so a distance of 12.9 shows as 12.
		m_DistanceLabel.text = ((int)GameData._OnceDistance).ToString();
		m_GoldLabel.text = Loop.CalculateGameTotalGolds().ToString();
	}
}
