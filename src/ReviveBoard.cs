/*
 * Revive offer board that registers with ReviveManager and starts hidden. On Show it tells how the
 * run compares with the best score, then offers either a diamond revive limited by the remaining
 * revive count or a paid revive, depending on whether ShopData.m_GameReviveRMB is zero.
 */
using UnityEngine;
using com.solreRen.Board;
using com.solreRen.Manager;
using com.solreRen.Data;

public class ReviveBoard : MonoBehaviour {

	//Menu panel
	public tk2dTextMesh m_TipsLabel;
	
	public GameObject Effect;
	
	public tk2dTextMesh m_ReviveLabel;
	public tk2dTextMesh m_RevivediamondsLabel;
	
	public GameObject m_ReviveButton;
	public GameObject m_UnRevive;
	
	public GameObject m_DiamondsRevive;
	public GameObject m_RMBRevive;
	public tk2dTextMesh m_RMBTipsLabel;
	
	public ReviveBoard()
	{
		
	}
	private void Awake()
	{
		ReviveManager.getInstance().m_Board = this;
		m_UnRevive.SetActive(false);
		gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Show(bool b)
	{
		if (!b)
		{
			gameObject.SetActive(false);
			return;
		}
		
		gameObject.SetActive(true);
		// A run that beats the best score gets one message; otherwise the gap is shown, so a best
		// of 1200 and a current 900 give 300. Equal scores take the gap branch with 0.
		if (Loop.CalculateGameTotalMark() > PlayerData.getInstance().m_HighestScores)
		{
			m_TipsLabel.text = UiProperties.GetDict("Rc_02");
			
		}else
		{
			int getMarkDValue = PlayerData.getInstance().m_HighestScores - Loop.CalculateGameTotalMark();
			m_TipsLabel.text = UiProperties.GetDict("Rc_01",getMarkDValue.ToString());
		}
		
		m_DiamondsRevive.SetActive(false);
		m_RMBRevive.SetActive(false);
		if (ShopData.m_GameReviveRMB == 0)
		{
			m_DiamondsRevive.SetActive(true);
			
			if(PlayerData.getInstance().m_ReviveTimes <= 0)
			{
				// With no revives left the button's collider is turned off and the unavailable
				// overlay is shown, but the count label is still filled.
				m_ReviveButton.GetComponent<BoxCollider>().enabled = false;
				m_UnRevive.SetActive(true);
			}
			m_ReviveLabel.text = UiProperties.GetDict("Rc_03",PlayerData.getInstance().m_ReviveTimes.ToString());
			m_RevivediamondsLabel.text = "X" + ShopData.m_GameReviveDiamonds.ToString();
		}else
		{
			m_RMBRevive.SetActive(true);
			// Integer division, so 650 shows as 6.
			m_RMBTipsLabel.text = UiProperties.GetDict("Rc_04",(ShopData.m_GameReviveRMB/100).ToString());
		}
		
		Effect.transform.localScale = new Vector3(0.5f,0.5f,1.0f);
		AnimateScale.Do(Effect,EZAnimation.ANIM_MODE.To,
			new Vector3(1f,1f,1),EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut),0.6f,0,null,null);
	}
}
