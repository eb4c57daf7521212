/*
 * Singleton that claims the new-player card from the server. GetCard first fetches a player guid
 * when none is stored, passing _SendGetCard as the continuation. The request carries the userId
 * and reports back to _GetCardSuc or _GetCardFailed. On a good reply every configured item is
 * credited and the card is marked claimed. The data is then saved, and both the panel and its
 * entry button are hidden.
 */
using UnityEngine;

public class NewPlayerCardManager
{
    static NewPlayerCardManager m_Manager;

    public NewPlayerCardBoard m_Board;

    private NewPlayerCardManager()
    {
    }

    public static NewPlayerCardManager getInstance()
    {
        if (m_Manager == null)
        {
            m_Manager = new NewPlayerCardManager();
        }
        return m_Manager;
    }

    public void Show(bool b)
    {
        m_Board.Show(b);
    }

    public void GetCard()
    {
        if (PlayerData.getInstance().m_guid == string.Empty)
        {
            PlayerData.getInstance().GetPlayerGuid(_SendGetCard);
            return;
        }
        _SendGetCard();
    }

    private void _SendGetCard()
    {
        NetBase net = new NetBase(NetConfig.NewCardAdress);
        net.AddValue("userId", PlayerData.getInstance().m_guid);
        net.m_NetType = NetType.NewCard;
        net.m_func = _GetCardSuc;
        net.m_failfunc = _GetCardFailed;
        net.send(false);
    }

    /// <summary>
    /// A reply that NetBase.CheckError flags goes to the failure path, so nothing is credited.
    /// </summary>
    private void _GetCardSuc(string json)
    {
        if (NetBase.CheckError(json))
        {
            _GetCardFailed(json);
            return;
        }
        foreach (NewPlayerCardItemData item in NewPlayerCardData.ItemList)
        {
            switch (item.m_ID)
            {
                // ID 6001 adds gold and 6002 adds diamonds; any other ID is added as m_num of that
                // item.
                case 6001:
                    PlayerData.getInstance().m_Money += item.m_num;
                    break;
                case 6002:
                    PlayerData.getInstance().m_Diamonds += item.m_num;
                    break;
                default:
                    PlayerData.getInstance().AddItem(item.m_ID, item.m_num);
                    break;
            }
        }
        // The claimed flag is set before saving, so it is stored together with the rewards.
        PlayerData.getInstance().m_NewCard = 1;
        PlayerData.getInstance().SaveData();
        m_Board.Show(false);
        MainGameManager.getInstance().m_Board.m_NewCardButton.SetActive(false);
        ResourceManager.getInstance().m_Board.ReFeshResource();
    }

    private void _GetCardFailed(string json)
    {
        Debug.Log("new card failed " + json);
    }
}
