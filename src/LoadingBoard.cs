/*
 * Runs start-of-session checks when the loading screen wakes: it stays visible only if GameManager
 * asked for the login loading screen, loads player data and, when the stored last login is not the
 * same date, picks a random free role and pet before recording the login date.
 */
using UnityEngine;
public class LoadingBoard : MonoBehaviour {
	void Awake()
	{
		if(GameManager.getInstance().ShowLoginLoading)
        {
			
        }
        else
        {
            gameObject.SetActive(false);
        }

        // The flag is cleared so the screen shows only for the request that set it.
        GameManager.getInstance().ShowLoginLoading = false;
		
		PlayerData.getInstance().LoadData();
		
		// CheckSameDate is read before SaveLastLoginDate stores the new date, so the free picks
		// change only on a new date.
		if(!PlayerData.getInstance().CheckSameDate())
		{
			RandomFreeRoleID();
			RandomFreePetID();
		}
		
		PlayerData.getInstance().SaveLastLoginDate();
	}
    void _invoke()
    {
        gameObject.SetActive(false);
        GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("u_bgm");
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void RandomFreeRoleID ()
	{
		if (PlayerData.getInstance().m_UseRoleList.Count > 0)
        {
            int randomID = UnityEngine.Random.Range(0, PlayerData.getInstance().m_UseRoleList.Count);
            PlayerData.getInstance().m_FreeRoleID = PlayerData.getInstance().m_UseRoleList[randomID];
			
            // An entry of 9999 is not kept as the pick: the draw is repeated, unless it is the
            // only entry, in which case the free role becomes 0. For example, with [9999, 4] a
            // draw of index 0 retries until 4 is chosen.
            if (PlayerData.getInstance().m_FreeRoleID == 9999)
            {
				if(PlayerData.getInstance().m_UseRoleList.Count == 1)
				{
					PlayerData.getInstance().m_FreeRoleID = 0;
					
					PlayerData.getInstance().SaveData();
					
					return;
				}
				
                RandomFreeRoleID();
                return;
            }
        }
        else
        {
            PlayerData.getInstance().m_FreeRoleID = 0;
        }
		
        PlayerData.getInstance().SaveData();
	}
	
    void RandomFreePetID()
    {
		if(PlayerData.getInstance().m_UsePetList.Count > 0)
        {
            int randomID = UnityEngine.Random.Range(0, PlayerData.getInstance().m_UsePetList.Count);
            PlayerData.getInstance().m_FreePetID = PlayerData.getInstance().m_UsePetList[randomID];
            if (PlayerData.getInstance().m_FreePetID == 9999)
            {
				if(PlayerData.getInstance().m_UsePetList.Count == 1)
				{
					PlayerData.getInstance().m_FreePetID = 0;
					
					PlayerData.getInstance().SaveData();
					
					return;
				}
                RandomFreePetID();
                return;
            }
        }
        else
        {
            PlayerData.getInstance().m_FreePetID = 0;
        }
		
        PlayerData.getInstance().SaveData();
    }
}
