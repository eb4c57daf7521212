/*
 * Shows a VIP player the remaining days and the daily diamond reward; Show opens the board and
 * Init fills it.
 */
using UnityEngine;

public class VipGetRewardBoard : MonoBehaviour {

	public tk2dTextMesh m_DataLabel;
	public tk2dTextMesh m_NumLabel;
	public tk2dTextMesh m_NumLabelBg;
	public tk2dTextMesh m_TipsLabel;
	public VipButton m_GetVipReardButton;

	void Awake()
	{
		VipManager.getInstance().m_GetRewardBoard = this;
		gameObject.SetActive(false);
	}

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Show(bool b)
	{
		if(!b)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
			Init();
			
			transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f),
			                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f);
		}
	}

	public void Init()
	{
		// When CheckGetVipRewardDate is true, the over tip shows and the get button is masked and
		// disabled.
		if(!PlayerData.getInstance().CheckGetVipRewardDate())
		{
			m_TipsLabel.text = UiProperties.GetDict("VipDiamondsTip", GameConfig.VipRewardDiamonds.ToString());
		}
		else
		{
			m_TipsLabel.text = UiProperties.GetDict("VipDiamondsOverTip", GameConfig.VipRewardDiamonds.ToString());
			m_GetVipReardButton.CloseButton();
		}
		
		// Expiry check: zero or fewer remaining days, or more than 30, clears m_Vip and hides the
		// board without filling the labels.
		if (PlayerData.getInstance().VipRemainDate() <= 0 || PlayerData.getInstance().VipRemainDate() > 30 || (PlayerData.getInstance().m_GetVipRewardTimes >= 30 && PlayerData.getInstance().VipRemainDate() == 0)) {
			PlayerData.getInstance().m_Vip = 0;
			gameObject.SetActive(false);
			return;
		}
		
		// The label shows one day fewer than VipRemainDate, so a result of 5 shows 4.
		m_DataLabel.text = UiProperties.GetDict("VipDays", (PlayerData.getInstance().VipRemainDate() - 1).ToString());
		m_NumLabel.text = "X" + GameConfig.VipRewardDiamonds.ToString();
		m_NumLabelBg.text = "X" + GameConfig.VipRewardDiamonds.ToString();
	}
}
