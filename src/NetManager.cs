/*
 * Singleton that pumps two lists of pending requests, foreground first, then background; each
 * Conduct call runs every request's Conduct and then drops those flagged m_isRemoveMe.
 */
using System.Collections.Generic;

public class NetManager
{
    static NetManager m_Manager;

    public NetBoard m_Board;

    public List<NetBase> m_NetMsgList = new List<NetBase>();

    public List<NetBase> m_NetBackGroundMsgList = new List<NetBase>();

    private NetManager()
    {
    }

    public static NetManager getInstance()
    {
        if (m_Manager == null)
        {
            m_Manager = new NetManager();
        }
        return m_Manager;
    }

    public void Conduct()
    {
        Conduct(m_NetMsgList);
        Conduct(m_NetBackGroundMsgList);
    }

    private void Conduct(List<NetBase> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Conduct();
        }
        // Removing after the loop keeps the indexes stable during iteration; because Count is
        // reread on each pass, a request added during the loop is conducted too.
        list.RemoveAll(net => net.m_isRemoveMe);
    }
}
