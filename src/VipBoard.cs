/*
 * Shows the VIP purchase offer. On Awake it registers with VipManager and hides itself; Show fills
 * the tip, price and reward items, then scales the board in.
 */
using UnityEngine;
using System.Collections.Generic;

public class VipBoard : MonoBehaviour {

	public List<VipItem> m_VipItemList;
	public tk2dTextMesh m_VipTipsLabel;
	public tk2dTextMesh m_VipCostLabel;
	
	void Awake()
	{
		VipManager.getInstance().m_Board = this;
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
			// The discount is shown multiplied by ten, so 0.8 appears as 8.
			m_VipTipsLabel.text = UiProperties.GetDict("VipTip", (GameConfig.VipDiscount * 10f).ToString(), GameConfig.VipRewardDiamonds.ToString());
			m_VipCostLabel.text = (ShopData.m_VipRMB / 100).ToString();
			for(int i = 0 ; i < m_VipItemList.Count ; i ++)
			{
				// Items are paired with reward entries by index, so the reward list needs at least
				// as many entries as m_VipItemList.
				m_VipItemList[i].ReFresh(RewardData.VipRewardDataList[i]);
			}
			transform.localScale = new Vector3(0.5f, 0.5f, 1f);
			AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f),
			                                                           EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f);
		}
	}
}
