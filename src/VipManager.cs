/*
 * A lazily created singleton that links the two VIP boards to the player's VIP state. Show(true)
 * opens the purchase board for non-VIP players and the reward board for VIP players, while
 * Show(false) hides both. BecomeVip and GetVipReward change PlayerData, save it and refresh the
 * resource bar.
 */
using System;

public class VipManager {

    static VipManager m_Manager;

    public VipBoard m_Board;
	public VipGetRewardBoard m_GetRewardBoard;

    VipManager()
    {

    }

    public static VipManager getInstance()
    {
        if (m_Manager == null)
        {
			m_Manager = new VipManager ();
		}
        return m_Manager;
    }

	public void Show(bool b)
	{
		if(b)
		{
			if(PlayerData.getInstance().m_Vip == 0)
			{
				m_Board.Show(b);
			}
			else
			{
				m_GetRewardBoard.Show(b);
			}
		}
		else
		{
			m_Board.Show(b);
			m_GetRewardBoard.Show(b);
		}
	}

	public int m_RemainDay;

	public void BecomeVip()
	{
        PlayerData.getInstance().m_Vip = 1;
		// Dates are stored as year-month-day without zero padding, so March is written 3, not 03.
		PlayerData.getInstance().m_BuyVipDate = DateTime.Now.Year.ToString()
			+ "-"
				+ DateTime.Now.Month.ToString()
				+ "-"
				+ DateTime.Now.Day.ToString();			
		// Buying counts as the first daily claim: the claim count is set to 1, today is stamped
		// and the reward diamonds are added at once.
		PlayerData.getInstance().m_GetVipRewardTimes = 1;
		PlayerData.getInstance().m_GetVipRewardDate = DateTime.Now.Year.ToString()
			+ "-"
				+ DateTime.Now.Month.ToString()
				+ "-"
				+ DateTime.Now.Day.ToString();
		PlayerData.getInstance().m_Diamonds += GameConfig.VipRewardDiamonds;

		MainGameManager.getInstance().m_Board.hao_obj.SetActive(true);
		
		foreach(LoginRewardData data in RewardData.VipRewardDataList)
		{
			switch(data.m_ID)
			{
			// Reward ID 6001 adds coins, 6002 adds diamonds, and any other ID is added as an item.
			case 6001 : PlayerData.getInstance().m_Money += data.m_Num;break;
			case 6002:PlayerData.getInstance().m_Diamonds += data.m_Num;break;
			default:PlayerData.getInstance().AddItem(data.m_ID, data.m_Num);break; 
			}
		}
		ResourceManager.getInstance().m_Board.ReFeshResource();
		PlayerData.getInstance().SaveData();
	}

	public void GetVipReward()
	{
		PlayerData.getInstance().m_Diamonds += GameConfig.VipRewardDiamonds;
		PlayerData.getInstance().m_GetVipRewardTimes ++;
		PlayerData.getInstance().m_GetVipRewardDate = DateTime.Now.Year.ToString()
			+ "-"
				+ DateTime.Now.Month.ToString()
				+ "-"
				+ DateTime.Now.Day.ToString();
		PlayerData.getInstance().SaveData();
		ResourceManager.getInstance().m_Board.ReFeshResource();
		// Init runs after the date stamp so the board shows the claimed state.
		m_GetRewardBoard.Init();
		
		MainGameManager.getInstance().m_Board.VipAnimation.animation.Play("vip_butter2Animation");
	}
}
