/*
 * Lazily created singleton that holds the skill button, skill bar and fly button, which register
 * themselves in their own Awake. It routes skill use and cooldown calls to both skill widgets so
 * they stay in step. ShowButton picks the current skill from the configured list by
 * Loop.PlayerSkillID before the bar reads that skill's timings.
 */
using UnityEngine;

public class ButtonManager {

	private static ButtonManager m_Manager;
	public FlyButton m_Flybutton;
	public SkillButton m_SkillButton;
	public SkillBar m_SkillBar;
	
	public GlobalConfigData.N_PlayerSkill m_CurrentSkill;

	private ButtonManager()
	{
	}
	public static ButtonManager getInstance()
	{
		if (m_Manager == null)
		{
			m_Manager = new ButtonManager();
		}
		return m_Manager;
	}
	
	public void ShowButton(bool b)
	{
		if (b == true)
		{
			// An id of 0 means no player skill, so both widgets are hidden even when b is true.
			if (Loop.PlayerSkillID != 0)
			{
				// The loop does not break, so if several entries share the id the last one wins,
				// and m_CurrentSkill keeps its previous value when none matches.
				foreach( GlobalConfigData.N_PlayerSkill item in GlobalConfigData._PlayerSkillsList)
				{
					if ( item.ID == Loop.PlayerSkillID)
					{
						m_CurrentSkill = item;
					}
				}
				if ( m_CurrentSkill == null)
				{
					Debug.LogError("m_CurrentSkill == null");
				}
				m_SkillButton.SetButtonIcon(m_CurrentSkill.BtnIconName);
				m_SkillButton.gameObject.SetActive(b);
				m_SkillBar.Show(b);
			}else
			{
				m_SkillButton.gameObject.SetActive(false);
				m_SkillBar.Show(false);
			}
		}else
		{
			m_SkillButton.gameObject.SetActive(b);
			m_SkillBar.Show(b);
		}
		
	}
	public void UseSkill()
	{
		Loop.StartPlayerSkill();
		m_SkillButton.UseSkill();
		m_SkillBar.UseSkill();
		

		foreach (ItemTimeBar item in FightUiManager.getInstance().m_FightUiBoard.m_BaseItemPosList)
		{
			foreach (int x in Loop.ConflictionList)
			{
				item.CheckConflictSkill(x);
			}
		}
		foreach (int x in Loop.ConflictionList)
		{
			FightUiManager.getInstance().m_FightUiBoard.m_BigTimeBar.CheckConflictSkill(x);
		}
	}
	
	public void BeginCD()
	{
		m_SkillBar.BeginCD();
		m_SkillButton.BeginCD();	
	}
	
	public void FinishCD()
	{
		m_SkillButton.FinishCD();	
	}
	
	public void SetSkillButtonEnable(bool b)
	{
		m_SkillButton.SetEnable(b);
	}
}
