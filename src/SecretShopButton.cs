/*
 * Handles the secret shop's close and refresh buttons. Close hides the panel. Any other name
 * spends UiProperties.ReFreshSecretShopDiamonds diamonds to redraw the three offers, or opens the
 * Android payment flow when diamonds are short.
 */
using UnityEngine;

public class SecretShopButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
        if (!GameManager.getInstance().OpUnLock)
        {
            return;
        }
		// Dispatches by GameObject name; clicks are ignored while OpUnLock is false.
		if (this.name == "CloseButton")
		{
			SecretShopManager.getInstance().Show(false);
            GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");

		}else
		{
            if (PlayerData.getInstance().m_Diamonds >= UiProperties.ReFreshSecretShopDiamonds)
            {
                PlayerData.getInstance().m_Diamonds -= UiProperties.ReFreshSecretShopDiamonds;
                ResourceManager.getInstance().m_Board.ReFeshResource();
                SecretShopManager.getInstance().m_Board.ReFresh();
                PlayerData.getInstance().SaveData();
            }
			else
			{
                // Calls a static Pay method on a Java class through Unity's Android bridge,
                // passing the pay index of the second diamond shop entry.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        AndroidJavaObject obj = new AndroidJavaClass("com.Mammoth.KuiBa.PayClass");
                        obj.CallStatic("Pay", ShopData.m_DiamondShopList[1].m_PayIndex.ToString());
                    }
                }
			}
             GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_shoping");
		}
	}
}
