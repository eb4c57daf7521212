/*
 * Skill button that registers with ButtonManager, forwards clicks to its UseSkill, and shows its
 * state with a mask and its collider. During cooldown Update counts time up to the skill's
 * ColdTime and plays a ready sound, but the button is enabled again only by FinishCD or by
 * Loop.BtnSkillLight.
 */
using UnityEngine;

public class SkillButton : MonoBehaviour {

	public tk2dSprite m_Mask;
	public tk2dSprite m_SkillIcon;
	
	public bool m_IsCD = false;
	public bool m_BeginSkill = false;
	public float m_CDTime;
	public SkillButton()
	{
	}
	private void Awake()
	{
		ButtonManager.getInstance().m_SkillButton = this;
		m_Mask.color = Color.clear;
		gameObject.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameData._GamePause)
		{
			if (m_IsCD)
			{
				m_CDTime += Time.deltaTime;
				
				m_Mask.color = Color.white;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				if (m_CDTime >= ButtonManager.getInstance().m_CurrentSkill.ColdTime )
				{
					m_IsCD = false;
					GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cd");
				}
			}else
			{
				//设置技能按钮
				if (m_BeginSkill)
				{
					// While a skill is active or GameData._BeginRunning is set, the button is
					// disabled every frame.
					SetEnable(false);
				}
				if (GameData._BeginRunning)
				{
					SetEnable(false);
				}
			}

			//设置技能按钮为可用状态
			if (!m_IsCD && Loop.BtnSkillLight)
			{
				// The light flag is consumed at once, so a single request enables the button a
				// single time.
				Loop.BtnSkillLight = false;
				SetEnable(true);
			}
			

		}
	}
	
	public void SetButtonIcon(string iconname)
	{
		m_SkillIcon.SetSprite(iconname);
	}
	
	public void UseSkill()
	{
		SetEnable(false);
		m_BeginSkill = true;
	}
	public void BeginCD()
	{
		SetEnable(false);
		m_IsCD = true;
		m_CDTime = 0;
	}
	public void FinishCD()
	{
		m_IsCD = false;
		m_BeginSkill = false;
		
		gameObject.GetComponent<BoxCollider>().enabled = true;
		
		m_Mask.color = Color.clear;
	}
	
	void OnClick()
	{
		ButtonManager.getInstance().UseSkill();
	}
	
	//设置技能按钮的可用性 true：可用 false：不可用
	public void SetEnable(bool b)
	{
		// Ignored during cooldown so nothing can enable the button early; FinishCD sets the
		// collider and mask directly instead.
		if (m_IsCD)
		{
			return ;
		}
			
		gameObject.GetComponent<BoxCollider>().enabled = b;
		if (b)
		{
			m_Mask.color = Color.clear;
		}else
		{
			m_Mask.color = Color.white;
		}
	}
}
