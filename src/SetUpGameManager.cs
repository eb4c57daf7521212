/*
 * Lazily created singleton behind the settings board. Opening the board also asks the server for
 * diamonds granted to this user and adds them to the saved total.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetUpGameManager
{
    static SetUpGameManager m_Manager;

    public SetUpGameBoard m_Board;

    //Singleton..
    private SetUpGameManager() 
    {
    }

    public static SetUpGameManager getInstance() 
    {
        if(m_Manager == null)
        {

            m_Manager = new SetUpGameManager();

            // Player data is loaded on first access, before anything reads m_guid.
            PlayerData.getInstance().LoadData();

        }
        return m_Manager;
    }

    public void Show(bool b)
    {
        m_Board.Show(b);
        if (b)
        {
            // The request is sent only on opening, and its reply goes to _GetDiamonds.
            NetBase net = new NetBase(NetConfig.NetAddDiamondAdress);
            net.AddValue("userId", PlayerData.getInstance().m_guid);
            net.m_func = _GetDiamonds;
            net.m_NetType = NetType.GM;
            net.send(true);
        }
    }
    private void _GetDiamonds(string Json)
    {
        // A reply starting with "-1" means no grant and leaves the data untouched.
        if(Json.StartsWith("-1"))
        {
            Debug.Log("no gm diamonds");
            return;
        }
        Dictionary<string, object> mDic = MiniJSON.Json.Deserialize(Json) as Dictionary<string, object>;
        if (mDic.ContainsKey("gemIncrement"))
        {
            // The increment is added to the current total and saved at once: 50 diamonds with a
            // gemIncrement of 20 become 70.
            PlayerData.getInstance().m_Diamonds =PlayerData.getInstance().m_Diamonds+int.Parse(mDic["gemIncrement"].ToString());
            Debug.Log(int.Parse(mDic["gemIncrement"].ToString()));
            PlayerData.getInstance().SaveData();
        }
    }

    public void SendFeed()
    {
        // Empty text leaves the feedback panel open; otherwise the panel is hidden and its text is
        // kept.
        if(m_Board.m_FeedLabel.text == string.Empty)
        {
            return;
        }
        m_Board.m_FeedBackObj.SetActive(false);
    }
}
