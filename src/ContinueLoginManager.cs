/*
 * Singleton that drives the continuous-login reward: it asks the server for the player's streak,
 * shows the reward board, and credits the reward for the current day to PlayerData. Show(true)
 * sends the request only during the login flow, and both send paths end in _SendLoginSuc or
 * _SendLoginFailed. A successful reply sets m_ContinueLoginDays, which the board items compare
 * against their own day, and then GetLoginReward grants the matching reward.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ContinueLoginManager {
    private static ContinueLoginManager m_Manager;
    public ContinueLoginBoard m_Board;
	public int m_ContinueLoginDays;

    private ContinueLoginManager()
    {

    }

    public static ContinueLoginManager getInstance()
    {
        if (m_Manager == null)
        {
            m_Manager = new ContinueLoginManager();
			// Reward configurations are built once, when the singleton is first created.
			BuildLoginRewardConfigurations.getInstance().GetLoginRewardConfigurations();
        }
        return m_Manager;
    }

    public void Show(bool b)
    {
        if (b)
        {
			if(GameManager.getInstance().Login)	SendLoginRewardMsg();
        }
        else
        {
            m_Board.Show(false);
        }
    }

	public void SendLoginRewardMsg()
	{
		//设置GUID
		if(PlayerData.getInstance().m_guid == string.Empty)
		{
			// Without a stored guid the request waits: the guid lookup is given
			// _SendLoginRewardMsg, which sends the same request.
			PlayerData.getInstance().GetPlayerGuid(_SendLoginRewardMsg);
			return;
		}
		
		NetBase _net = new NetBase(NetConfig.LoginRewardAdress);
		_net.AddValue("userId", PlayerData.getInstance().m_guid);
		_net.m_NetType = NetType.Login;
		_net.m_func = new callbackfun(_SendLoginSuc);
		_net.m_failfunc = new callbackfun(_SendLoginFailed);
		_net.send(false);
	}
	
	public void _SendLoginRewardMsg()
	{
		NetBase _net = new NetBase(NetConfig.LoginRewardAdress);
		_net.AddValue("userId", PlayerData.getInstance().m_guid);
		_net.m_NetType = NetType.Login;
		_net.m_func = new callbackfun(_SendLoginSuc);
		_net.m_failfunc = new callbackfun(_SendLoginFailed);
		_net.send(false);
	}
	
	public void _SendLoginSuc(string json)
	{
		GameObject _loadObj = GameObject.Find("Loading");
		if(_loadObj != null)
		{
			_loadObj.SetActive(false);
		}
		
		LogMananger.getInstance().LoadLog();
		LogMananger.getInstance().SendLog(true);
		
		// A reply beginning with "-1" counts as a server error: the reward board is skipped and,
		// if still in the login flow, the secret shop opens instead.
		if(json.StartsWith("-1"))
		{
			Debug.Log("LoginRewardError");
			if (GameManager.getInstance().Login)
			{
				GameManager.getInstance().Login = false;
	        	SecretShopManager.getInstance().Show(true);
			}
			return;
		}
		object _obj = MiniJSON.Json.Deserialize(json);
		Dictionary<string, object> _data = _obj as Dictionary<string, object>;
		// The streak arrives as a string under "cumulative" and is parsed to an int.
		m_ContinueLoginDays = int.Parse((string)_data["cumulative"]);
		m_Board.Show(true);
		
		GetLoginReward();
	}
	public void _SendLoginFailed(string json)
	{	
		GameObject _loadObj = GameObject.Find("Loading");
		if(_loadObj != null)
		{
			_loadObj.SetActive(false);
		}
		
		GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(true);
		
		LogMananger.getInstance().LoadLog();
		LogMananger.getInstance().SendLog(true);
	}


	public void GetLoginReward()
	{
        // Days are counted from 1, so a streak of 3 reads the item at index 2; ID 6001 adds gold,
        // 6002 adds diamonds, and any other ID is added as an item.
        LoginRewardData _data = m_Board.m_ItemList[m_ContinueLoginDays - 1].m_data;
        switch (_data.m_ID)
        {
            case 6001:
                PlayerData.getInstance().m_Money += _data.m_Num;
                break;
            case 6002:
				PlayerData.getInstance().m_Diamonds += _data.m_Num;
                break;
            default:
                PlayerData.getInstance().AddItem(_data.m_ID, _data.m_Num);
                break;
        }
        PlayerData.getInstance().SaveData();
        
	}
}
