/*
 * Loads configurations and saved player data at scene start, counts the login, checks VIP status
 * and saves.
 */
using UnityEngine;

public class Login : MonoBehaviour {

	// Use this for initialization
	void Start () {
		BuildGameConfigurations.getInstance().GetGameConfigurations();
		BuildShopConfigurations.getInstance().GetShopConfigurations();
		PlayerData.getInstance().LoadData();
		
		PlayerData.getInstance().m_LoginTimes ++;
		
		Debug.Log(gameObject.name);

        // The VIP level survives only when VipRemainDate() is from 1 to 30; a result of 0, a
        // negative one or one above 30 resets m_Vip to 0.
        if ((PlayerData.getInstance().VipRemainDate() > 0 && PlayerData.getInstance().VipRemainDate() <= 30) &&
            !(PlayerData.getInstance().m_GetVipRewardTimes >= 30 && PlayerData.getInstance().VipRemainDate() == 0))
        {

        }
        else
        {
            PlayerData.getInstance().m_Vip = 0;
        }

		PlayerData.getInstance().SaveData();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
