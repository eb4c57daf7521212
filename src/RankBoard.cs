/*
 * Shows a leaderboard panel whose rows come from one of five lists held by the RankManager
 * singleton. RankManager first posts the player's stored daily best scores to the server. It then
 * parses the reply into today, week, month, history and personal lists plus the player's own
 * scores and ranks, and asks the board to show the today list. RankBoard points
 * RankManager.m_RankDataList at the chosen list, fills one RankItem row per entry and moves a
 * marker onto the player's own row, while RankButton switches lists and highlights itself. A
 * player with no name is first sent through the name board, and a confirmed name triggers the same
 * request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RankBoard : MonoBehaviour
{
    public tk2dUIScrollableArea m_Area;

    public tk2dUILayout m_BaseItem;

    public tk2dTextMesh m_NameLabel;

    public tk2dTextMesh m_LastSroceLabel;

    public tk2dTextMesh m_TodayBestSroceLabel;

    public tk2dTextMesh m_TodayRankLabel;

    public tk2dTextMesh m_WeekSroceLabel;

    public tk2dTextMesh m_WeekRankLabel;

    public tk2dTextMesh m_HistorySroceLabel;

    public tk2dTextMesh m_HistoryRankLabel;

    public List<RankItem> m_RankItemObjList;

    public List<RankButton> m_RankButtonList;

    public GameObject m_MySelfSpr;

	private void Awake()
	{
		// Registers the board so RankManager and every RankButton can reach it through m_Board; it
		// must run before any of them use that field.
		RankManager.getInstance().m_Board = this;
        m_RankItemObjList = new List<RankItem>();
        // Caches the RankItem of each pre-built row in the scroll area. ReFreshRank indexes this
        // list by entry position, so the number of rows caps how many entries can be shown.
        foreach (var item in m_Area.ContentLayoutContainer.layoutItems)
        {
		    m_RankItemObjList.Add( item.gameObj.GetComponent<RankItem>() );
        }
        // The board starts hidden and becomes visible only through Show.
        gameObject.SetActive(false);
        // IntoRank asks for the board to open at once. RankManager.Show either opens the name
        // board or sends the rank request, whose reply shows this board. The flag is cleared so
        // this happens once.
        if (GameManager.getInstance().IntoRank)
        {
            RankManager.getInstance().Show(true, RANK_TYPE.Today);
            GameManager.getInstance().IntoRank = false;
        }
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Hiding only deactivates the object. Showing refreshes with the given type, highlights the
	/// first button in m_RankButtonList whatever the type is, and then activates the board.
	/// </summary>
	public void Show(bool b, RANK_TYPE type)
	{
		if (!b)
		{
			this.gameObject.SetActive(false);
			return;
		}
        ReFreshRank(type);
        m_RankButtonList[0].Select();
        this.gameObject.SetActive(true);
	}

	public void ReFreshRank(RANK_TYPE type)
	{
        // Each case points RankManager.m_RankDataList at one of the manager's own lists, so both
        // names refer to the same list. The four ranked tables also put medals on the top three
        // rows. The personal list skips this because RankItem.ReFresh clears medals for that type.
        switch (type)
        {
            case RANK_TYPE.Today:
                RankManager.getInstance().m_RankDataList = RankManager.getInstance().todayRankDataList;
                _Rank();
                break;
            case RANK_TYPE.Week:
                RankManager.getInstance().m_RankDataList = RankManager.getInstance().weekRankDataList;
                _Rank();
                break;

            case RANK_TYPE.Month:
                RankManager.getInstance().m_RankDataList = RankManager.getInstance().monthRankDataList;
                _Rank();
                break;

            case RANK_TYPE.History:
                RankManager.getInstance().m_RankDataList = RankManager.getInstance().hisRankDataList;
                _Rank();
                break;

            case RANK_TYPE.My:
                RankManager.getInstance().m_RankDataList = RankManager.getInstance().myRankDataList;
                break;
        }
        // Hides every row first, so rows left from a longer previous list do not stay visible.
        foreach (RankItem item in m_RankItemObjList)
        {
            item.gameObject.SetActive(false);
        }
		// Row i shows entry i with display rank i+1. For the My type, RankItem replaces that
		// number with the entry's stored m_Rank.
		for( int i =0; i < RankManager.getInstance().m_RankDataList.Count;i++)
		{
			m_RankItemObjList[i].ReFresh(RankManager.getInstance().m_RankDataList[i], type, i+1);
			m_RankItemObjList[i].gameObject.SetActive(true);
		}
        // The scroll length grows by 0.8 units per entry; for example, 10 entries give 8.
        m_Area.ContentLength = RankManager.getInstance().m_RankDataList.Count * 0.8f;

        // Finds the first row whose name equals the player's name, reparents the marker sprite
        // under that row at its local origin and stops. The marker is switched off before each row
        // is checked, so it stays hidden when no row matches.
        for (int i = 0; i < RankManager.getInstance().m_RankDataList.Count; i++)
        {
            m_MySelfSpr.SetActive(false);
            if (m_RankItemObjList[i].m_data.m_Name == PlayerData.getInstance().m_Name)
            {
                m_MySelfSpr.SetActive(true);
                m_MySelfSpr.transform.parent = m_RankItemObjList[i].transform;
                m_MySelfSpr.transform.localPosition = Vector3.zero;
                break;
            }
        }

        // The summary labels come from the last parsed server reply, not from the selected list,
        // so they are the same on every tab.
        m_NameLabel.text = PlayerData.getInstance().m_Name;
        m_LastSroceLabel.text = PlayerData.getInstance().m_LastSroce.ToString();
        m_TodayBestSroceLabel.text = RankManager.getInstance().todayScores.ToString();
        m_TodayRankLabel.text = RankManager.getInstance().todayRangking.ToString();
        m_WeekSroceLabel.text = RankManager.getInstance().weekScores.ToString();
        m_WeekRankLabel.text = RankManager.getInstance().weekRangking.ToString();
        m_HistorySroceLabel.text = RankManager.getInstance().hightestScores.ToString();
        m_HistoryRankLabel.text = RankManager.getInstance().highestRanking.ToString();
	}

    /// <summary>
    /// Turns on the gold, silver and copper markers of the first three rows, so at least three rows
    /// must be cached.
    /// </summary>
    private void _Rank()
    {
        m_RankItemObjList[0].SetRank(1);
        m_RankItemObjList[1].SetRank(2);
        m_RankItemObjList[2].SetRank(3);
    }
}

/// <summary>
/// Acts as a tab or close button of the rank board. Its action is chosen by its GameObject name.
/// </summary>
public class RankButton : MonoBehaviour
{
    public tk2dSprite m_Icon1;
    public tk2dSprite m_Icon2;

    private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Clicks are ignored while OpUnLock is false. Close hides the board, plays the cancel sound
	/// and returns before the highlight step. Each tab stores its type as m_CurrentRankType,
	/// refreshes the board, plays a sound and highlights itself. A name that matches no case still
	/// plays the sound and highlights.
	/// </summary>
	private void OnClick()
	{
        if (!GameManager.getInstance().OpUnLock)
        {
            return;
        }
        switch (transform.name)
        {
            case "CloseButton":
                RankManager.getInstance().m_Board.Show(false, RANK_TYPE.Today);
                GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
                return;

            case "ToDayRankButton":
                RankManager.getInstance().m_CurrentRankType = RANK_TYPE.Today;
                RankManager.getInstance().m_Board.ReFreshRank(RankManager.getInstance().m_CurrentRankType);
                break;

            case "WeekRankButton":
                RankManager.getInstance().m_CurrentRankType = RANK_TYPE.Week;
                RankManager.getInstance().m_Board.ReFreshRank(RankManager.getInstance().m_CurrentRankType);
                break;

            case "MonthRankButton":
                RankManager.getInstance().m_CurrentRankType = RANK_TYPE.Month;
                RankManager.getInstance().m_Board.ReFreshRank(RankManager.getInstance().m_CurrentRankType);
                break;

            case "HistoryRankButton":
                RankManager.getInstance().m_CurrentRankType = RANK_TYPE.History;
                RankManager.getInstance().m_Board.ReFreshRank(RankManager.getInstance().m_CurrentRankType);
                break;

            case "MyRankButton":
                RankManager.getInstance().m_CurrentRankType = RANK_TYPE.My;
                RankManager.getInstance().m_Board.ReFreshRank(RankManager.getInstance().m_CurrentRankType);
                break;

        }
        if (transform.name != "CloseButton")
        {
            GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
        }
        else
        {
            GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
        }
        Select();
	}

    /// <summary>
    /// Resets every button in the board's list to a clear first icon and a white second icon, then
    /// makes this button's first icon white. Afterwards only this button's first icon is visible.
    /// </summary>
    public void Select()
    {
        foreach (RankButton item in RankManager.getInstance().m_Board.m_RankButtonList)
        {
            item.m_Icon1.color = Color.clear;
            item.m_Icon2.color = Color.white;
        }
        m_Icon1.color = Color.white;
    }
}

/// <summary>
/// Draws one leaderboard row: medal markers, head and VIP icons, name, rank and score labels.
/// </summary>
public class RankItem : MonoBehaviour
{
    public GameObject m_Gold;

    public GameObject m_Silver;

    public GameObject m_Copper;

    public RankData m_data;

    // Label
    public tk2dTextMesh m_NameLabel;
    public tk2dTextMesh m_NameLabelBack;
    public tk2dTextMesh m_RankLabel;
    public tk2dTextMesh m_ScoreLabel;

    public tk2dSprite m_HeadIcon;
    public tk2dSprite m_VipIcon;

    /// <summary>
    /// Medals start hidden. Only SetRank turns them on, and only the My type in ReFresh turns them
    /// off.
    /// </summary>
    private void Awake()
    {
        m_Gold.SetActive(false);
        m_Silver.SetActive(false);
        m_Copper.SetActive(false);
    }

	private void Start()
	{
	}

    /// <summary>
    /// Keeps the entry in m_data, which RankBoard reads to find the player's own row. The name goes
    /// into two labels, front and back. A vip value of "0" makes the VIP icon transparent, and any
    /// other value shows it.
    /// </summary>
    public void ReFresh( RankData r, RANK_TYPE type,int Rank)
    {
        m_data = r;
        m_HeadIcon.SetSprite(r.m_IconName);
        m_NameLabel.text = r.m_Name;
        m_NameLabelBack.text = r.m_Name;
        m_RankLabel.text = Rank.ToString();
        m_ScoreLabel.text = r.m_Score;
        if (r.m_vip == "0")
        {
            m_VipIcon.color = Color.clear;
        }
        else
        {
            m_VipIcon.color = Color.white;
        }

        // The personal list shows the rank computed in _RankDeSerializeJson instead of the row
        // position, and it drops any medals.
        if (type == RANK_TYPE.My)
        {
            m_RankLabel.text = m_data.m_Rank;
            m_Gold.SetActive(false);
            m_Silver.SetActive(false);
            m_Copper.SetActive(false);
        }
    }

    /// <summary>
    /// Values 1, 2 and 3 turn on gold, silver and copper respectively. Other values do nothing, and
    /// no value turns a marker off.
    /// </summary>
    public void SetRank(int i)
    {
        switch (i)
        {
            case 1:
                m_Gold.SetActive(true);
                break;
            case 2:
                m_Silver.SetActive(true);
                break;
            case 3:
                m_Copper.SetActive(true);
                break;
        }
    }
}

/// <summary>
/// Holds one leaderboard entry, with every field kept as text. m_Rank keeps "-1" unless the entry
/// is in the personal list, and m_IconName keeps "bear" unless the parser overwrites it.
/// </summary>
public class RankData
{
    public string m_Guid;

	public string m_Name;

	public string m_Score;

    public string m_vip;

    public string m_Rank = "-1";

    public string m_IconName = "bear";
}

/// <summary>
/// A lazily created singleton that holds the parsed rank lists, the player's summary numbers and
/// the links to the two boards.
/// </summary>
public class RankManager
{
    static private RankManager m_Manager;

    public RankBoard m_Board;

    public CreatePlayerBoard m_CreateBoard;

    /// <summary>
    /// Refers to whichever list RankBoard is currently showing; RankBoard.ReFreshRank sets it.
    /// </summary>
    public List<RankData> m_RankDataList;

    public RANK_TYPE m_CurrentRankType;

    /// <summary>
    /// These summary numbers are overwritten on each successful rank reply and shown on the board's
    /// side labels.
    /// </summary>
    public int hightestScores;
    public int todayScores;
    public int weekScores;
    public int todayRangking;
    public int weekRangking;
    public int highestRanking;

    public List<RankData> todayRankDataList = new List<RankData>();

    public List<RankData> weekRankDataList = new List<RankData>();

    public List<RankData> monthRankDataList = new List<RankData>();

    public List<RankData> hisRankDataList = new List<RankData>();

    public List<RankData> myRankDataList = new List<RankData>();

    private RankManager()
    { 
    
    }

    /// <summary>
    /// The first call creates the manager and loads PlayerData, so later calls return the same
    /// instance without reloading.
    /// </summary>
    public static RankManager getInstance()
    {
        if (m_Manager == null)
        {
            m_Manager = new RankManager();
            PlayerData.getInstance().LoadData();
        }
        return m_Manager;
    }

    /// <summary>
    /// An empty player name opens the name board and stops there. Otherwise, true sends the rank
    /// request, and its success handler shows the board; false does nothing in this method.
    /// </summary>
    public void Show(bool b, RANK_TYPE r)
    {
        if(PlayerData.getInstance().m_Name == string.Empty)
        {
            m_CreateBoard.Show(true);
            return;
        }
        if (b)
        {
            SendRankMsg();
        }
    }

	/// <summary>
	/// Sends the player's id, name, game version and the stored daily best scores as JSON. The
	/// reply goes to SendRankMsgSuc.
	/// </summary>
	public void SendRankMsg()
	{
		NetBase netBase = new NetBase( NetConfig.GetRank);
		netBase.AddValue( "userId", PlayerData.getInstance().m_guid);
		netBase.AddValue("userName", PlayerData.getInstance().m_Name);
        netBase.AddValue("version", GameConfig.Version.ToString());
        string data = SerializeMapJson();
        Debug.Log("send log:" + data);
        netBase.AddValue("scoresJson", data);
		netBase.m_func = SendRankMsgSuc;
		netBase.send(false);
	}

	/// <summary>
	/// "-1" and "-2" are error replies that leave every list and the stored scores unchanged. On
	/// success, the uploaded daily best scores are cleared and saved so they are not sent again;
	/// the reply is then parsed and the board opens on the today list.
	/// </summary>
	private void SendRankMsgSuc( string json)
	{
        if( json == "-1" || json == "-2")
        {
            Debug.Log( "rank error");
            return;
        }
        PlayerData.getInstance().m_EveryDayBestScoreList.Clear();
        PlayerData.getInstance().SaveData();
        _RankDeSerializeJson(json);
        m_Board.Show(true, RANK_TYPE.Today);
	}

    private void SendGetRank(string json)
    {
        m_RankDataList = new List<RankData>();
        m_Board.ReFreshRank(RANK_TYPE.Today);
	}

    /// <summary>
    /// Input left empty is ignored. When no guid is stored yet, one is fetched first with _SendSet
    /// as the callback.
    /// </summary>
    public void SendSetName()
    {
        if(m_CreateBoard.m_InputLabel.text == string.Empty)
        {
            return;
        }
        if(PlayerData.getInstance().m_guid == string.Empty)
        {
            PlayerData.getInstance().GetPlayerGuid(_SendSet);
        }
        else
        {
            _SendSet();
        }
    }

    /// <summary>
    /// Builds the same request as SendRankMsg, but the name comes from the name board's input and
    /// the reply goes to SendSetNameSuc.
    /// </summary>
    private void _SendSet()
    {
		NetBase netBase = new NetBase( NetConfig.GetRank);
		netBase.AddValue( "userId", PlayerData.getInstance().m_guid);
		netBase.AddValue("userName", m_CreateBoard.m_InputLabel.text);
        netBase.AddValue("version", GameConfig.Version.ToString());
        string data = SerializeMapJson();
        Debug.Log("send log:" + data);
        netBase.AddValue("scoresJson", data);
        netBase.m_func = SendSetNameSuc;
        netBase.send(false); 
    }

    /// <summary>
    /// "-2" shows the name error object and keeps the board open, while "-1" closes the name board.
    /// On success the name is saved, the board is closed and a normal rank request is sent with the
    /// saved name.
    /// </summary>
    private void SendSetNameSuc(string json)
    {
        if (json == "-2" || json == "-1")
        {
            Debug.Log("Name error");
            if (json == "-2")
            {
                m_CreateBoard.m_NameErrorObj.SetActive(true);
            }
            else
            {
                m_CreateBoard.gameObject.SetActive(false);
            }
            return;
        }
        PlayerData.getInstance().m_Name = m_CreateBoard.m_InputLabel.text;
        PlayerData.getInstance().SaveData();
        getInstance().m_CreateBoard.Show(false);
        SendRankMsg();
    }

	/// <summary>
	/// Builds one JSON map per stored BestScore. Its date is the year followed by a two-digit month
	/// and day; for example, month 3 and day 7 add "0307" after the year. The map also holds the
	/// icon name with "_s" appended, the vip value and the score.
	/// </summary>
	private string SerializeMapJson()
	{
        List<object> objList = new List<object>();
        foreach (BestScore item in PlayerData.getInstance().m_EveryDayBestScoreList)
        {
            Dictionary<string, object> m_dic = new Dictionary<string, object>();
            string month = item.m_Month.ToString();
            string day = item.m_Day.ToString();
            // Integer division by 10 gives 0 for 0 through 9, so single-digit months and days get
            // a leading zero.
            if(item.m_Month /10 == 0)
            {
                month = "0" + item.m_Month.ToString();
            }
            if (item.m_Day /10 == 0)
            {
                day = "0" + item.m_Day.ToString();
            }
            m_dic.Add("date", item.m_Year.ToString() + month + day);
            m_dic.Add("imgId", item.m_IconName + "_s");
            m_dic.Add("isVIP", item.m_vip);
            m_dic.Add("scores", item.m_Score);
            objList.Add(m_dic);
        }
        return MiniJSON.Json.Serialize(objList);
	}

	/// <summary>
	/// Reads a top-level JSON array of maps and keeps only userId, userName and scores from each
	/// one, as text.
	/// </summary>
	private List<RankData> DeserializeMapJson( string json)
	{
		object serializeObj = MiniJSON.Json.Deserialize(json);
		List<object> objList = serializeObj as List<object>;
		List<RankData> rtnList = new List<RankData>();
		foreach (object item in objList)
		{
			Dictionary<string ,object> curMap = item as Dictionary<string, object>;
			RankData rd = new RankData();
            rd.m_Guid = curMap["userId"].ToString();
            rd.m_Name = curMap["userName"].ToString();
            rd.m_Score = curMap["scores"].ToString();
			rtnList.Add(rd);
		}
		return rtnList;
	}

    /// <summary>
    /// Expects a top-level JSON object. MiniJSON returns whole numbers as long, so each summary
    /// value is cast from long to int.
    /// </summary>
    private void _RankDeSerializeJson(string json)
    {
        object serializeObj = MiniJSON.Json.Deserialize(json);
        Dictionary<string, object> curMap = serializeObj as Dictionary<string, object>;
        Debug.Log("11111111111111");
        hightestScores = (int)((long)curMap["highestScores"]);
        todayScores = (int)((long)curMap["todayScores"]);
        weekScores = (int)((long)curMap["weekScores"]);
        todayRangking = (int)((long)curMap["todayRangking"]);
        weekRangking = (int)((long)curMap["weekRangking"]);
        highestRanking = (int)((long)curMap["highestRanking"]);

        List<object> todayList = curMap["todayRankList"] as List<object>;
        List<object> weekList = curMap["weekRankList"] as List<object>;
        List<object> monthList = curMap["monthRankList"] as List<object>;
        List<object> hisList = curMap["historyRankList"] as List<object>;
        List<object> personalList = curMap["personalRankList"] as List<object>;
        // Empties the previous lists before they are replaced by freshly parsed ones.
        todayRankDataList.Clear();
        weekRankDataList.Clear();
        monthRankDataList.Clear();
        hisRankDataList.Clear();
        myRankDataList.Clear();

        todayRankDataList = _SerializeJsonRankMapJson(todayList);
        weekRankDataList = _SerializeJsonRankMapJson(weekList);
        monthRankDataList = _SerializeJsonRankMapJson(monthList);
        hisRankDataList = _SerializeJsonRankMapJson(hisList);
        myRankDataList = _SerializeJsonRankMapJson(personalList);

        // Numbers the personal list from a start derived from highestRanking, backing off up to
        // three places: 10 gives 7, 3 gives 1, 2 gives 1, and 1 or less stays 1. With a start of
        // 7, the entries read 7, 8, 9 and so on.
        int tempRank = 1;
        if (highestRanking > 3)
        {
            tempRank = highestRanking - 3;
        }
        else if (highestRanking > 2)
        {
            tempRank = highestRanking - 2;
        }
        else if (highestRanking > 1)
        {
            tempRank = highestRanking - 1;
        }
        for (int i = 0; i < myRankDataList.Count; i++)
        {
            myRankDataList[i].m_Rank = tempRank.ToString();
            tempRank++;
        }
    }

    /// <summary>
    /// Turns each map into a RankData. isVIP and scores go through ToString, so numbers or strings
    /// are both accepted. An empty imgId falls back to a fixed icon name.
    /// </summary>
    private List<RankData> _SerializeJsonRankMapJson(List<object> templist)
    {
        List<RankData> rtnList = new List<RankData>();
        foreach (object item in templist)
        {
            Dictionary<string, object> curMap = item as Dictionary<string, object>;
            RankData rd = new RankData();
            rd.m_IconName =(string) curMap["imgId"];
            rd.m_vip = curMap["isVIP"].ToString();
            rd.m_Score = curMap["scores"].ToString();
            rd.m_Name = (string)curMap["userName"];
            if (rd.m_IconName == string.Empty)
            {
                rd.m_IconName = "1009_icon_s";
            }
            rd.m_Guid = (string)curMap["userId"];
            rtnList.Add(rd);
        }
        return rtnList;
    }
}
