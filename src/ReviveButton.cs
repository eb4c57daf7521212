/*
 * Click handler for the revive board, dispatched by GameObject name. The revive button either
 * spends diamonds or starts an Android payment, and any other button gives up the revive and opens
 * the balance board. Clicks are ignored while the quit dialog is shown.
 */
using UnityEngine;
using com.solreRen.Board;
using com.solreRen.Manager;
using com.solreRen.Data;



public class ReviveButton : MonoBehaviour {
	
	public ReviveButton()
	{
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick()
	{
        if (AppQuit.AppQuitShow)
        {
            return;
        }

        if ( transform.name == "ReviveButton")
		{
			if (ShopData.m_GameReviveRMB == 0)
			{
                // A diamond revive needs both a revive left and enough diamonds; with no revives
                // left the click only plays the sound.
                if (PlayerData.getInstance().m_ReviveTimes > 0)
                {
                    if (PlayerData.getInstance().m_Diamonds >= ShopData.m_GameReviveDiamonds)
                    {
                        // Diamonds and the revive count are taken before saving, and the board is
                        // closed and the player revived in the same click.
                        PlayerData.getInstance().m_Diamonds -= ShopData.m_GameReviveDiamonds;
                        ReviveManager.getInstance().Revive();
                        PlayerBase.LiveAgain();
                        GameData._GameLose = false;
                        PlayerData.getInstance().m_ReviveTimes--;
                        PlayerData.getInstance().SaveData();

						LogMananger.getInstance().AddConsumeLog(ShopData.m_GameReviveGoodsID,0);
                    }else
                    {
                        // Too few diamonds opens a purchase through the Android pay class, using
                        // the pay index of the second diamond shop entry.
                        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {

                                AndroidJavaObject ob_Pay = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass");
                                ob_Pay.CallStatic("Pay", new object[] { ShopData.m_DiamondShopList[1].m_PayIndex.ToString()});
                            }
                        }
                    }
                }

            }
			else
			{
				AppQuit.ReviveSDKShow = true;
				using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						
						AndroidJavaObject ob_Pay = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass");
						ob_Pay.CallStatic("Pay", new object[] { ShopData.m_GameRevivePayIndex.ToString()});
					}
				}
			}
		}else
		{
			ReviveManager.getInstance().AgainOnce();
		}
		
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
    }
}
