/*
 * Shows one day's login reward on the continuous-login board and marks it against the current
 * streak held by ContinueLoginManager.
 */
using UnityEngine;

public class ContinueLoginItem : MonoBehaviour {

	public GameObject m_Select;
	public tk2dSprite m_Icon;
	public tk2dTextMesh m_NumLabel;
	public tk2dTextMesh m_NumLabelbg;
	public GameObject m_Mask;
	
	public int m_Days;
	public LoginRewardData m_data;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ReFresh(LoginRewardData data)
    {
		m_data = data;
		m_Mask.SetActive(true);
		m_Select.SetActive(false);
        // With a streak of 3, the day-3 item is selected and unmasked, days 1 and 2 stay selected
        // but masked, and later days are masked and unselected.
        if (ContinueLoginManager.getInstance().m_ContinueLoginDays == m_Days) 
        {
			m_Select.SetActive(true);
			m_Mask.SetActive(false);
        }
		else if(m_Days < ContinueLoginManager.getInstance().m_ContinueLoginDays)
		{
			m_Select.SetActive(true);
		}
		m_NumLabel.text = "X" + m_data.m_Num;
		m_NumLabelbg.text = "X" + m_data.m_Num;
		m_Icon.SetSprite(m_data.m_IconName);
    }
}
