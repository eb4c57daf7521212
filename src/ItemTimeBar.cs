/*
 * Shows a shrinking clipped bar and icon for an active effect. Show stores the duration or sprint
 * distance and activates the object; each unpaused FixedUpdate narrows the bar by elapsed time or
 * meters run and hides it at the end, and CheckConflictSkill hides it early on a matching id.
 */
using UnityEngine;

public class ItemTimeBar : MonoBehaviour {

	public tk2dSprite m_IconHead;
	public tk2dClippedSprite m_Timebar;
	public float m_durationTime;
	public float m_CurrentTime;
	public int m_SprintDis;
	public bool ishow = false;
	public bool m_isSprint;
	public int m_ID = 0;
	/// <summary>
	/// Starts hidden so FixedUpdate stays idle until Show activates it.
	/// </summary>
	void Awake(){
		gameObject.SetActive(false);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
    void FixedUpdate(){
        if(!GameData._GamePause){
        if(m_isSprint){
            if(GameData._RunNowMeters < m_SprintDis){
			// Width is the share of m_SprintDis still left to run.
			m_Timebar.ClipRect = new Rect(0, 0, (1-GameData._RunNowMeters / m_SprintDis), 1);
            }else{
				gameObject.SetActive(false);
				ishow = false;
				m_isSprint = false;
            }
            
        }else{
		if(m_CurrentTime > 0){
			m_CurrentTime -= Time.deltaTime;
			// Width is the remaining fraction, e.g. 2.5 left of 10 gives a quarter-wide bar.
			m_Timebar.ClipRect = new Rect(0, 0, m_CurrentTime/m_durationTime, 1);
		}else {
			gameObject.SetActive(false);
			ishow = false;
			m_isSprint = false;
		}
        }
        }
     }
    public void Show(int ID,float durationTime,string iconname,int SprintDis,bool isSprint){
		m_ID = ID;
        m_SprintDis = SprintDis;
		m_durationTime = durationTime;
		m_CurrentTime = m_durationTime;
		ishow = true;
        m_isSprint = isSprint;
		m_IconHead.SetSprite(iconname);
		gameObject.SetActive(true);
	}
    /// <summary>
    /// Keeps m_ID from any earlier call.
    /// </summary>
    public void Show(float durationTime,string iconname,int SprintDis,bool isSprint){
		m_SprintDis = SprintDis;
		m_durationTime = durationTime;
		m_CurrentTime = m_durationTime;
		ishow = true;
        m_isSprint = isSprint;
		m_IconHead.SetSprite(iconname);
		gameObject.SetActive(true);
	}

    /// <summary>
    /// Hides the bar only when id equals the stored m_ID.
    /// </summary>
    public void CheckConflictSkill(int id){
        if(m_ID == id)
        {
            gameObject.SetActive(false);
            ishow = false;
            m_isSprint = false;
        }
    }
}
