/*
 * Singleton that fetches the notice text from the server and fills the board that
 * NoticeBoard.Awake registered. Show(true) sends a request with the player's id. The board is
 * shown only from the reply callback, and only when the reply passes NetBase.CheckError.
 * Show(false) hides the board at once.
 */
using UnityEngine;

public class NoticeManager
{
    static NoticeManager m_Manager;

    public NoticeBoard m_Board;

    private NoticeManager()
    {
    }

    public static NoticeManager getInstance()
    {
        if (m_Manager == null)
        {
            m_Manager = new NoticeManager();
        }
        return m_Manager;
    }

    public void Show(bool b)
    {
        if (!b)
        {
            m_Board.Show(false);
            return;
        }
        NetBase net = new NetBase(NetConfig.NoticeAdress);
        net.AddValue("userId", PlayerData.getInstance().m_guid);
        net.m_NetType = NetType.Notice;
        net.m_func = _GetNotice;
        net.send(false);
    }

    private void _GetNotice(string text)
    {
        if (NetBase.CheckError(text))
        {
            Debug.Log("notice error");
            return;
        }
        m_Board.m_NoticeLabel.text = text;
        m_Board.Show(true);
    }
}
