/*
 * Bar that shows the player skill's remaining active time and then its cooldown, using a clipped
 * sprite and a fire marker moving along x. ButtonManager calls UseSkill and BeginCD; Update drains
 * m_PersistTime, fills m_CDTime, and when the cooldown ends waits 0.8 seconds before telling
 * ButtonManager to finish the cooldown. Timings come from ButtonManager's current skill, so
 * ShowButton must have set it first.
 */
using UnityEngine;
using com.solreRen.Manager;

public class SkillBar : MonoBehaviour {

	public tk2dClippedSprite m_ClipSpr;
	public GameObject m_Mai;
	public GameObject m_Fire;
	public float m_PersistTime;
	public float m_CDTime;
	public bool m_isUseSkill = false;
	public bool m_BeginCD = false;
	
	public float deltaX;
	public Vector3 pos1 = new Vector3(2.0f,0,0);
	public Vector3 pos0 = new Vector3(-1.4f,0,0);
	
	public SkillBar()
	{
	}
	private void Awake()
	{
		ButtonManager.getInstance().m_SkillBar = this;
		// With the default positions deltaX is 2.0 - (-1.4) = 3.4, the length of the fire marker's
		// track.
		deltaX = pos1.x - pos0.x;
		gameObject.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameData._GamePause)
		{
			if (m_isUseSkill)
			{
					// Clip width is the remaining fraction of use time: UseTime 10, m_PersistTime
					// 5 and a frame of 0.02 give 4.98 / 10 = 0.498, putting the fire at -1.4 + 3.4
					// * 0.498, about 0.29.
					m_ClipSpr.ClipRect = new Rect(0,0,
				              (m_PersistTime - Time.deltaTime) / ButtonManager.getInstance().m_CurrentSkill.UseTime,
				             1);
				m_Fire.transform.localPosition = new Vector3(pos0.x + deltaX*(m_PersistTime - Time.deltaTime) / ButtonManager.getInstance().m_CurrentSkill.UseTime,
				                                              m_Fire.transform.localPosition.y,
				                                              m_Fire.transform.localPosition.z);
				m_PersistTime -= Time.deltaTime;
			// Reaching zero only stops the active phase; the cooldown starts when BeginCD is
			// called.
			if (m_PersistTime <= 0)
			{
				m_Fire.SetActive(false);
				m_isUseSkill = false;
				
				m_Fire.animation.Play("mai_ready_Animation");
				m_Mai.animation.Play("mai_idle_Animation");
			}
			}
			
			if (m_BeginCD)
			{
				// The bar refills as m_CDTime grows from 0 to ColdTime, moving the fire from pos0
				// toward pos1.
				m_ClipSpr.ClipRect = new Rect(0,0,
				                              m_CDTime  / ButtonManager.getInstance().m_CurrentSkill.ColdTime,
				                              1);
				m_Fire.transform.localPosition = new Vector3(pos0.x + deltaX* m_CDTime  / ButtonManager.getInstance().m_CurrentSkill.ColdTime,
				                                              m_Fire.transform.localPosition.y,
				                                              m_Fire.transform.localPosition.z);
				m_CDTime += Time.deltaTime;
				
			if (m_CDTime >= ButtonManager.getInstance().m_CurrentSkill.ColdTime)
			{
				m_Fire.SetActive(false);
				m_BeginCD = false;
				
				m_Fire.animation.Play("mai_ready_Animation");
				m_Mai.animation.Play("mai_boom_Animation");
				
				Invoke("_Invoke",0.8f);
			}
			}
		}
	}
	
	public void Show(bool b)
	{
		if (b)
		{
			m_PersistTime = ButtonManager.getInstance().m_CurrentSkill.UseTime;
			// Starts the cooldown as full so a newly shown bar reads as ready.
			m_CDTime = ButtonManager.getInstance().m_CurrentSkill.ColdTime;
			
			m_Mai.animation.Play("mai_finish_Animation");
			m_Fire.SetActive(false);
			
		}
		gameObject.SetActive(b);
	}
	
	public void UseSkill()
	{
		m_PersistTime = ButtonManager.getInstance().m_CurrentSkill.UseTime;
		m_Fire.SetActive(true);
		
		m_Fire.animation.Play("mai_useing00_Animation");
		m_Mai.animation.Play("mai_useing_Animation");
		m_isUseSkill = true;
	}
	
	public void BeginCD()
	{
		m_isUseSkill = false;
		m_BeginCD = true;
		
		m_ClipSpr.ClipRect = new Rect(0,0,
				                              0,
				                              1);
		
		m_Fire.SetActive(true);
		
		m_Fire.animation.Play("mai_ready_Animation");
		m_Mai.animation.Play("mai_idle_Animation");
		m_CDTime = 0;
	}
	
	private void _Invoke()
	{
		m_Mai.animation.Play("mai_finish_Animation");
		ButtonManager.getInstance().FinishCD();
	}
}
