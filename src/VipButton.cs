/*
 * Handles the VIP boards' buttons by GameObject name, only while GameManager's OpUnLock is true.
 * Buying starts the Android pay call, the close buttons hide both VIP boards, and the get button
 * claims the daily reward.
 */
using UnityEngine;

public class VipButton : MonoBehaviour {
	
	public GameObject m_Mask;
	
	void Awake()
	{
		if(m_Mask != null)
		{
			m_Mask.SetActive(false);
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Shows the mask and disables the collider so the button stops taking clicks;
	/// VipGetRewardBoard calls this when the day's reward is done.
	/// </summary>
	public void CloseButton()
	{
		m_Mask.SetActive(true);
		GetComponent<BoxCollider>().enabled = false;
	}
	private void OnClick()
	{
		if(GameManager.getInstance().OpUnLock == false)
		{
			return;
		}
		
		switch(name)
		{
		case "BuyVipButton":
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					//PayClass
					AndroidJavaObject Pay = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass");
					// The pay index is passed as a string to a static Java Pay method.
					Pay.CallStatic("Pay", ShopData.m_VipPayIndex.ToString());
				}
			}
			break;
		case "CloseButton":
			VipManager.getInstance().Show(false);
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
			break;
		case "GetButton":
			VipManager.getInstance().GetVipReward();
			break;
		case "CloseButtonGetVipReward":
			VipManager.getInstance().Show(false);
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
			break;
		}
	}
}
