/*
 * Holds the player's save state in a singleton created on first use and persists it field by field
 * to PlayerPrefs. LoadData reads every key with a fallback, decodes lists, the item dictionary and
 * the best-score records from MiniJSON text, then applies the sound switches, restores the HP
 * timestamp and loads the growth tasks. SaveData writes the same keys back and finishes with
 * SaveTask. Dates are kept as unpadded year-month-day strings and compared part by part. The
 * player ID comes from a server request whose reply handler stores it, saves, and then runs the
 * caller's callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MiniJSON;
using System.Text;

/// <summary>
/// 玩家id的回调方法
/// </summary>
public delegate void GetIDSucFuc ();
/// <summary>
/// 玩家存档数据
/// </summary>
public class PlayerData
{
    /// <summary>客户端自己定义的唯一标识</summary>
    public string m_guid = string.Empty;
    /// <summary>第一次进游戏的时候，把奖励发放到另一张表里面去。防止改档。</summary>
    public int m_Actived;
    /// <summary>玩家玩的局数</summary>
    public int m_PlayTimes;
    /// <summary>游戏版本号</summary>
    public string m_Version;
    /// <summary>本机最高分</summary>
    public int m_HighestScores;
    /// <summary>玩家金币数</summary>
    public int m_Money;
    /// <summary>玩家钻石数</summary>
    public int m_Diamonds;
    /// <summary>新办卡次数</summary>
    public int m_NewCard;
    /// <summary>当前选择的角色ID</summary>
    public int m_CurrentSelectRoleID;
    /// <summary>当前选择的侍宠ID</summary>
    public int m_CurrentSelectPetID;
    /// <summary>免费的角色</summary>
    public int m_FreeRoleID;
    /// <summary>免费的宠物</summary>
    public int m_FreePetID;
    /// <summary>拥有的角色列表</summary>
    public List<int> m_HaveRoleList = new List<int>();
    /// <summary>正在使用的角色列表</summary>
    public List<int> m_UseRoleList = new List<int>();
    /// <summary>拥有的侍宠列表</summary>
    public List<int> m_HavePetList = new List<int>();
    /// <summary>正在使用的侍宠列表</summary>
    public List<int> m_UsePetList = new List<int>();
    /// <summary>拥有道具的字典，键：道具ID，值：道具数量（移除道具可用AddItem(ID,-1)）</summary>
    public Dictionary<int, int> m_ItemDic = new Dictionary<int, int>();
    /// <summary>点击stat按钮的时候，保存所有准备使用的道具ID</summary>
    public List<int> m_MemoryUseItemList = new List<int>();
    /// <summary>每日最佳成绩列表</summary>
    public List<BestScore> m_EveryDayBestScoreList = new List<BestScore>();
    /// <summary>VIP等级</summary>
    public int m_Vip;
    /// <summary>成长目标任务当前索引</summary>
    public int m_GrowTaskIndex;
    /// <summary>金阶级任务：完成状态</summary>
    public TASKSTATE m_GrowGoldTaskisState;
    /// <summary>银阶级任务：完成状态</summary>
    public TASKSTATE m_GrowSilverTaskState;
    /// <summary>铜阶级任务：完成状态</summary>
    public TASKSTATE m_GrowBronzeTaskState;
    /// <summary>成长任务总的完成数量</summary>
    public int m_FinishTaskNum;
    /// <summary>成长任务阶梯奖励索引</summary>
    public int m_GrowTaskGiftIndex;
    /// <summary>上一次游戏的时间</summary>
    public DateTime m_LastGameTime;
    /// <summary>按照日期判断登陆天数</summary>
    public int m_LoginRewardIndex;
    /// <summary>声音</summary>
    public int m_OpenSound;
    /// <summary>音乐</summary>
    public int m_OpenMuisc;
    /// <summary>振动</summary>
    public int m_OpenShock;
    /// <summary>血量</summary>
    public int m_Hp;
    /// <summary>黄金宠物蛋购买价格</summary>
    public int m_GoldEggCost;
    /// <summary>白银宠物蛋购买价格</summary>
    public int m_SilverEggCost;
    /// <summary>青铜宠物蛋购买价格</summary>
    public int m_BronzeEggCost;
    /// <summary>跑过的总里程（参考价值很小）</summary>
    public int m_TotalDistance;
    /// <summary>幸运宠物蛋</summary>
    public int m_LuckItem = -1;
    /// <summary>幸运侍宠蛋</summary>
    public int m_LuckPet = -1;
    /// <summary>点击白银宠物蛋按钮的次数</summary>
    public int m_ClickSilverBtnTimes;
    /// <summary>VIP奖励剩余领取次数</summary>
    public int m_GetVipRewardTimes;
    /// <summary>VIP购买日期</summary>
    public string m_BuyVipDate;
    /// <summary>发放VIP奖励日期</summary>
    public string m_GetVipRewardDate;
    /// <summary>最后登陆的日期</summary>
    public string m_LastLoginDate;
    /// <summary>上次游戏分数</summary>
    public int m_LastSroce;
    /// <summary>登陆天数</summary>
    public int m_LoginTimes;
    /// <summary>匿名用户名</summary>
    public string m_Name = string.Empty;
    /// <summary>最后进行游戏的日子</summary>
    public DateTime m_LastPlayGameTime;
    /// <summary>最后玩游戏的字符串</summary>
    public string m_LastPlayGameTimeString;
    private NetBase getplayerguid;
    /// <summary>
    /// Set by GetPlayerGuid and run by GetPlayerSucced only after the returned ID has been saved.
    /// </summary>
    public GetIDSucFuc m_getidsucfuc;
    /// <summary>限制游戏复活给钻石的次数</summary>
    public int m_ReviveTimes;

    /// <summary>
    /// Private, so the only instance is the one handed out by getInstance.
    /// </summary>
    private PlayerData()
    {
    
    }
    static PlayerData m_Playerdata;
    /// <summary>获取单例</summary>
    static public PlayerData getInstance()
    {
        // Created on the first call. Every later call returns the same object, so all callers
        // share one set of fields.
        if (m_Playerdata == null)
        {
            m_Playerdata = new PlayerData();
        }
        return m_Playerdata;
    }
    #region 存储数据
    //1、存储玩家版本号
    public void SaveVersion()
    {
        PlayerPrefs.SetString("m_Version", m_Version);
    }
    public void LoadVersion()
    {
        // Returns "1" when nothing has been saved yet.
        m_Version = PlayerPrefs.GetString("m_Version", "1");
    }
    //2、存储玩家其它数据（除去对手数据部分）
    public void SaveData()
    { 
        // Each field goes under its own key. The keys must match LoadData exactly; for example,
        // "m_PlayTiems" is spelled the same way in both, and renaming one side would silently
        // reset the value to its default.
        PlayerPrefs.SetInt("m_Actived", m_Actived);
        PlayerPrefs.SetInt("m_PlayTiems", m_PlayTimes);        
        PlayerPrefs.SetString("m_guid", m_guid);
        PlayerPrefs.SetInt("m_NewCard", m_NewCard);
        PlayerPrefs.SetInt("m_HighestScores", m_HighestScores);
        PlayerPrefs.SetInt("m_Money", m_Money);
        PlayerPrefs.SetInt("m_Diamonds", m_Diamonds);
        PlayerPrefs.SetInt("m_Hp", m_Hp);
        PlayerPrefs.SetInt("m_TotalDistance", m_TotalDistance);
        //VIP
        PlayerPrefs.SetInt("m_Vip", m_Vip);
        
        PlayerPrefs.SetInt("m_LuckItem", m_LuckItem);
        PlayerPrefs.SetInt("m_LuckPet", m_LuckPet);
        PlayerPrefs.SetInt("m_CurrentSelectRoleID", m_CurrentSelectRoleID);
        PlayerPrefs.SetInt("m_CurrentSelectPetID", m_CurrentSelectPetID);
        PlayerPrefs.SetInt("m_FreeRoleID", m_FreeRoleID);
        PlayerPrefs.SetInt("m_FreePetID", m_FreePetID);
        PlayerPrefs.SetInt("m_GetVipRewardTimes", m_GetVipRewardTimes);

        PlayerPrefs.SetString("m_BuyVipDate", m_BuyVipDate);
        PlayerPrefs.SetString("m_GetVipRewardDate", m_GetVipRewardDate);
        // Lists and the item dictionary are stored as JSON text, which LoadList and LoadDic parse
        // back.
        PlayerPrefs.SetString("m_HaveRoleList", Json.Serialize(m_HaveRoleList));
        PlayerPrefs.SetString("m_HavePetList", Json.Serialize(m_HavePetList));
        PlayerPrefs.SetString("m_UseRoleList", Json.Serialize(m_UseRoleList));
        PlayerPrefs.SetString("m_UsePetList", Json.Serialize(m_UsePetList));
        PlayerPrefs.SetString("m_MemoryUseItemList", Json.Serialize(m_MemoryUseItemList));
        // JSON object keys are text, so LoadDic turns each key back into an int with int.Parse.
        PlayerPrefs.SetString("m_ItemDic", Json.Serialize(m_ItemDic));
        

        PlayerPrefs.SetString("m_LastLoginDate", m_LastLoginDate);
        
        PlayerPrefs.SetInt("m_LoginTimes", m_LoginTimes);
        
        PlayerPrefs.SetInt("m_LastSroce", m_LastSroce);
        PlayerPrefs.SetInt("m_ClickSilverBtnTimes", m_ClickSilverBtnTimes);
        PlayerPrefs.SetInt("m_BronzeEggCost", m_BronzeEggCost);
        PlayerPrefs.SetInt("m_GoldEggCost", m_GoldEggCost);
        PlayerPrefs.SetInt("m_SilverEggCost", m_SilverEggCost);
        // Stored without zero padding, for example month 3 as "3", in the year-month-day form that
        // LoadData splits on '-'.
        m_LastPlayGameTimeString = m_LastPlayGameTime.Year.ToString() + "-" + m_LastPlayGameTime.Month.ToString() + "-" + m_LastPlayGameTime.Day.ToString();
        PlayerPrefs.SetString("m_LastPlayGameTimeString",m_LastPlayGameTimeString);
        //每日最高成绩
        List<object> tempsrocelist = new List<object>();
        // Each BestScore is flattened into a dictionary with six fields. The key names must match
        // the ones LoadData reads back, or loading will fail on the missing key.
        foreach (BestScore tempscor in m_EveryDayBestScoreList)
        { 
            Dictionary<string,object> tempdict=new Dictionary<string,object>();
            tempdict.Add("m_Score",tempscor.m_Score); 
            tempdict.Add("m_Year",tempscor.m_Year);
            tempdict.Add("m_Month",tempscor.m_Month);
            tempdict.Add("m_Day",tempscor.m_Day);
            tempdict.Add("m_vip", tempscor.m_vip);
            tempdict.Add("m_IconName", tempscor.m_IconName);
            tempsrocelist.Add(tempdict);
        }
        PlayerPrefs.SetString("m_EveryDayBestScoreList", Json.Serialize(tempsrocelist));
        PlayerPrefs.SetString("m_Name", m_Name);
        PlayerPrefs.SetInt("m_OpenSound", m_OpenSound);
        PlayerPrefs.SetInt("m_OpenMuisc", m_OpenMuisc);
        PlayerPrefs.SetInt("m_OpenShock", m_OpenShock);
        PlayerPrefs.SetInt("m_LoginRewardIndex", m_LoginRewardIndex);
        // Task progress is written together with everything else, so callers of SaveData need not
        // call SaveTask.
        SaveTask();
    }
    /// <summary>
    /// 每日最高成绩的添加（添加今天的最好成绩以及判断其他时候最高成绩）
    /// </summary>
    /// <param name="Sroce"></param>
    public void CheckEveryDayBestSroce(BestScore Sroce)
    { 
        // Only the last entry is compared, so the list is assumed to end with the most recent day.
        // On the same day, a higher score replaces the entry and a lower or equal one is ignored.
        // Any other date, even an earlier one, is appended. For example, if the last entry is day
        // D with 120, then 150 on day D replaces it, 100 on day D is dropped, and any score on day
        // D+1 becomes a new entry.
        if(m_EveryDayBestScoreList.Count == 0)
        {
            m_EveryDayBestScoreList.Add(Sroce);
        }else{
            // The DateTime constructor throws if a stored year, month or day is out of range.
            System.DateTime lastdate = new System.DateTime(m_EveryDayBestScoreList[m_EveryDayBestScoreList.Count - 1].m_Year,
                m_EveryDayBestScoreList[m_EveryDayBestScoreList.Count - 1].m_Month, m_EveryDayBestScoreList[m_EveryDayBestScoreList.Count - 1].m_Day);
            System.DateTime Setdate = new System.DateTime(Sroce.m_Year, Sroce.m_Month, Sroce.m_Day);
            if (lastdate.Equals(Setdate))
            {//判断日期是否相同，如果相同，则判断分数是否最高
                if (m_EveryDayBestScoreList[m_EveryDayBestScoreList.Count - 1].m_Score < Sroce.m_Score)
                {
                    m_EveryDayBestScoreList[m_EveryDayBestScoreList.Count - 1] = Sroce;
                }
            }
            else
            { //如果日期不同，则直接加入
                m_EveryDayBestScoreList.Add(Sroce);
            }
        }
    }

    /// <summary>
    /// 读取玩家数据
    /// </summary>
    public void LoadData()
    {
        // Every read supplies a fallback, so a fresh install loads a complete zeroed profile
        // rather than failing.
        m_Actived = PlayerPrefs.GetInt("m_Actived", 0);
        m_PlayTimes = PlayerPrefs.GetInt("m_PlayTiems", 0);       
        m_guid = PlayerPrefs.GetString("m_guid", string.Empty);
        m_HighestScores = PlayerPrefs.GetInt("m_HighestScores", 0);
        m_Money = PlayerPrefs.GetInt("m_Money", 0);
        m_Diamonds = PlayerPrefs.GetInt("m_Diamonds", 0);
        // A new save starts with GameConfig.InitLife HP.
        m_Hp = PlayerPrefs.GetInt("m_Hp", GameConfig.InitLife);
        
        //VIP
        m_Vip = PlayerPrefs.GetInt("m_Vip", 0);
        // The date strings fall back to a fixed day rather than today. On a fresh save,
        // CheckSameDate and CheckGetVipRewardDate therefore report "not today".
        m_BuyVipDate = PlayerPrefs.GetString("m_BuyVipDate", "2014-8-20");
        m_GetVipRewardDate= PlayerPrefs.GetString("m_GetVipRewardDate", "2014-8-20");
        m_NewCard = PlayerPrefs.GetInt("m_NewCard", 0);
        m_LuckItem = PlayerPrefs.GetInt("m_LuckItem", -1);
        m_LuckPet = PlayerPrefs.GetInt("m_LuckPet", -1);
        m_TotalDistance = PlayerPrefs.GetInt("m_TotalDistance", 0);
        // A new save starts with 30 VIP reward claims remaining.
        m_GetVipRewardTimes = PlayerPrefs.GetInt("m_GetVipRewardTimes", 30);
        //最后登陆日起
        m_LastLoginDate = PlayerPrefs.GetString("m_LastLoginDate", "2014-8-20");


        //当前存储的角色和侍宠
        m_CurrentSelectRoleID = PlayerPrefs.GetInt("m_CurrentSelectRoleID",1009);
        m_CurrentSelectPetID = PlayerPrefs.GetInt("m_CurrentSelectPetID", 0);
        //免费的角色和侍宠
        m_FreeRoleID = PlayerPrefs.GetInt("m_FreeRoleID", 0);
        m_FreePetID = PlayerPrefs.GetInt("m_FreePetID", 0);
        //登陆天数
        m_LoginTimes = PlayerPrefs.GetInt("m_LoginTimes",0);
        //最后游戏成绩
        m_LastSroce = PlayerPrefs.GetInt("m_LastSroce", 0);
        //开蛋流程
        m_ClickSilverBtnTimes = PlayerPrefs.GetInt("m_ClickSilverBtnTimes",0);
        //蛋的价格存储在玩家数据中，默认值为关卡配置表中的值（CapsuleToys.capsuleToysConfigureData.GoldEggCost）。
        m_GoldEggCost = PlayerPrefs.GetInt("m_GoldEggCost", CapsuleToys.capsuleToysConfigureData.GoldEggCost);
        // A player with no stored egg prices gets the current capsule-toy configuration prices,
        // which are then saved as their own values.
        m_SilverEggCost = PlayerPrefs.GetInt("m_SilverEggCost", CapsuleToys.capsuleToysConfigureData.SilverEggCost);
        m_BronzeEggCost = PlayerPrefs.GetInt("m_BronzeEggCost", CapsuleToys.capsuleToysConfigureData.BronzeEggCost);
        //存储的所有角色
        LoadList("m_HaveRoleList", m_HaveRoleList);
        //存储的所有侍宠
        LoadList("m_HavePetList", m_HavePetList);
        //正在使用的角色
        LoadList("m_UseRoleList", m_UseRoleList);
        //正在使用的侍宠
        LoadList("m_UsePetList", m_UsePetList);
        //预先使用的道具
        LoadList("m_MemoryUseItemList", m_MemoryUseItemList);
        //保险起见，外加一个判断
        AddRole(1009);
        // The use lists are loaded before AddRole(1009) runs just above. That call adds role 1009
        // to the owned list if it is missing and takes it out of m_UseRoleList, and loading the
        // list after it would undo that removal.
        LoadDic("m_ItemDic", m_ItemDic);
        
        //最后一次进行游戏的日子
        string lastPlayDate = PlayerPrefs.GetString("m_LastPlayGameTimeString", "2014-8-20");
        // Split "year-month-day" into three parts. int.Parse and the DateTime constructor throw if
        // the stored string has another shape.
        string[] ss = lastPlayDate.Split(new char[] { '-' });
        m_LastPlayGameTime = new System.DateTime(int.Parse(ss[0]), int.Parse(ss[1]), int.Parse(ss[2]));

        string str = PlayerPrefs.GetString("m_EveryDayBestScoreList", "[]");
        // A list saved while it was null is stored as the text "null", which is treated the same
        // as an empty list.
        if (str == "null")
        {
            str = "[]";
        } 
        Debug.Log(str);
        // With no saved scores, the in-memory list is left as it is rather than cleared.
        if(str!="[]")
        {
            // MiniJSON returns numbers boxed as long, so each field is turned back into an int by
            // going through ToString and int.Parse.
            List<object> tempsroces = Json.Deserialize(str) as List<object>;
            m_EveryDayBestScoreList.Clear();
            for (int i = 0; i < tempsroces.Count; i++)
            {
                Dictionary<string, object> tempsroce = tempsroces[i] as Dictionary<string, object>;
                BestScore tempbs = new BestScore();
                tempbs.m_Day = int.Parse(tempsroce["m_Day"].ToString());
                tempbs.m_IconName = tempsroce["m_IconName"].ToString();
                tempbs.m_Month = int.Parse(tempsroce["m_Month"].ToString());
                tempbs.m_Score = int.Parse(tempsroce["m_Score"].ToString());
                tempbs.m_vip = int.Parse(tempsroce["m_vip"].ToString());
                tempbs.m_Year = int.Parse(tempsroce["m_Year"].ToString());
                m_EveryDayBestScoreList.Add(tempbs);
            }
        }
        m_Name = PlayerPrefs.GetString("m_Name", string.Empty);
        m_OpenSound = PlayerPrefs.GetInt("m_OpenSound", 0);
        m_OpenMuisc = PlayerPrefs.GetInt("m_OpenMuisc", 0);
        m_OpenShock = PlayerPrefs.GetInt("m_OpenShock", 0);
        // Runs after the three switch values are read, because it converts them into the GameData
        // flags.
        SetupOpen();
        // The login reward index starts at 1 rather than 0 on a new save.
        m_LoginRewardIndex = PlayerPrefs.GetInt("m_LoginRewardIndex", 1);
        // Runs last. LoadTask builds the task configuration before indexing the task lists, so it
        // needs nothing loaded above it except the saved task keys it reads itself.
        LoadHpTime();
        LoadTask();
    }
    //开关的动态配置
    void SetupOpen()
    {
        // The stored switches are inverted: 0, also the default, means on, and any other value
        // means off.
        if (m_OpenSound == 0)
        {
            GameData._GameSound = true;
        }
        else
        {
            GameData._GameSound = false;
        }

        if (m_OpenMuisc == 0)
        {
            GameData._GameMusic = true;
        }
        else
        {
            GameData._GameMusic = false;
        }

        if (m_OpenShock == 0)
        {
            GameData._GameShake = true;
        }
        else
        {
            GameData._GameShake = false;
        }
    }
    /// <summary>
    /// 加载列表数据
    /// </summary>
    /// <param name="Key"></param>
    /// <param name="list"></param>
    void LoadList(string Key, List<int> list)
    {
        // The fallback "[]" is what marks a key as never saved.
        string str = PlayerPrefs.GetString(Key, "[]");
        //如果正在使用的角色没有数据，代表新玩家，直接使用“角色list"中除1009以外的角色
        if ((Key == "m_UseRoleList") && (str == "[]"))
        {
            m_UseRoleList.Clear(); 
            foreach (GoodsData temp in ShopData.m_RoleShopList)
            {
                if (temp.m_ID != 1009)
                {
                    m_UseRoleList.Add(temp.m_ID);
                }
            }
            m_UseRoleList.Add(9999);
        }
        //如果正在使用的侍宠没有数据，代表新玩家，直接使用所有“侍宠的list”
        if ((Key == "m_UsePetList") && (str == "[]"))
        {
            m_UsePetList.Clear();
            foreach (GoodsData temp in ShopData.m_PetShopList)
            {
                m_UsePetList.Add(temp.m_ID);
            }
            m_UsePetList.Add(9999);
        }
        // The defaults above run only when nothing was saved, and this branch only when something
        // was, so saved data always wins and the two never mix.
        if (str != "[]")
        {
            List<object> templist = Json.Deserialize(str) as List<object>;
            list.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                // MiniJSON gives integers back boxed as long. They have to be unboxed as long
                // before being narrowed to int.
                list.Add((int)((long)templist[i]));
            }
        }
    }
    /// <summary>
    /// 加载字典数据
    /// </summary>
    /// <param name="Key"></param>
    /// <param name="Dic"></param>
    void LoadDic(string Key, Dictionary<int, int> Dic)
    {
        // An empty dictionary is saved as "{}", not "[]". It passes this check, parses to an empty
        // object and simply clears Dic.
        string str = PlayerPrefs.GetString(Key, "[]");
        if (str != "[]")
        {
            Dictionary<string, object> tempdic = Json.Deserialize(str) as Dictionary<string, object>;
            Dic.Clear();
            foreach (KeyValuePair<string, object> kvp in tempdic)
            {
                // Keys come back as text and values as boxed longs, so both are converted to int.
                Dic.Add(int.Parse(kvp.Key), (int)((long)kvp.Value));
            }
        }
    }
    #endregion  
    #region 成长目标任务系统3阶级任务
    /// <summary>
    /// 任务的存储
    /// </summary>
    public void SaveTask()
    {
        PlayerPrefs.SetInt("m_GrowTaskIndex", m_GrowTaskIndex);
        // The three tier states are stored as the int value of TASKSTATE under keys ending in
        // "isFinish".
        PlayerPrefs.SetInt("m_GrowGoldTaskisFinish",(int)m_GrowGoldTaskisState);
        PlayerPrefs.SetInt("m_GrowSilverTaskisFinish", (int)m_GrowSilverTaskState);
        PlayerPrefs.SetInt("m_GrowBronzeTaskisFinish", (int)m_GrowBronzeTaskState);
        PlayerPrefs.SetInt("m_FinishTaskNum", m_FinishTaskNum);
        PlayerPrefs.SetInt("m_GrowTaskGiftIndex", m_GrowTaskGiftIndex);
    }
    /// <summary>
    /// 任务的加载
    /// </summary>
    public void LoadTask()
    {
        // Task lists are built from the configuration first, so the indexing below has data to
        // read.
        BuildTaskConfigurations.getInstance().GetTaskConfigurations();
        m_GrowTaskIndex = PlayerPrefs.GetInt("m_GrowTaskIndex", 0);
        m_GrowGoldTaskisState = (TASKSTATE)PlayerPrefs.GetInt("m_GrowGoldTaskisFinish", 0);
        m_GrowSilverTaskState = (TASKSTATE)PlayerPrefs.GetInt("m_GrowSilverTaskisFinish", 0);
        m_GrowBronzeTaskState = (TASKSTATE)PlayerPrefs.GetInt("m_GrowBronzeTaskisFinish", 0);

        m_FinishTaskNum = PlayerPrefs.GetInt("m_FinishTaskNum", 0);
        m_GrowTaskGiftIndex = PlayerPrefs.GetInt("m_GrowTaskGiftIndex", 0);
        //加载当前任务
        TaskData.m_CurrentTaskList.Clear();
        // One index is used for all three tier lists, so each list must be longer than the saved
        // m_GrowTaskIndex. A larger index throws ArgumentOutOfRangeException.
        TaskData.m_CurrentTaskList.Add(TaskData.m_GoldTaskList[m_GrowTaskIndex]);
        TaskData.m_CurrentTaskList.Add(TaskData.m_SilverTaskList[m_GrowTaskIndex]);
        TaskData.m_CurrentTaskList.Add(TaskData.m_BronzeTaskList[m_GrowTaskIndex]);
    }
    /// <summary>
    /// 更新三阶层任务
    /// </summary>
    public void ReFreshTask()
    {
        // Advances only when all three tiers are collected and the index is not already at the
        // last gold task. For example, with 5 gold tasks, index 3 moves to 4, while at 4 nothing
        // happens and the states stay as they are.
        if(m_GrowTaskIndex < TaskData.m_GoldTaskList.Count - 1 && (m_GrowGoldTaskisState == TASKSTATE.getted) && (m_GrowSilverTaskState == TASKSTATE.getted) && (m_GrowBronzeTaskState == TASKSTATE.getted))
        {
            m_GrowTaskIndex += 1;
            // All three tiers restart as underway for the new index.
            m_GrowGoldTaskisState = TASKSTATE.underway;
            m_GrowSilverTaskState = TASKSTATE.underway;
            m_GrowBronzeTaskState = TASKSTATE.underway;
            if (m_GrowTaskIndex < TaskData.m_GoldTaskList.Count)
            {
                //加载当前任务
                TaskData.m_CurrentTaskList.Clear();
                TaskData.m_CurrentTaskList.Add(TaskData.m_GoldTaskList[m_GrowTaskIndex]);
                TaskData.m_CurrentTaskList.Add(TaskData.m_SilverTaskList[m_GrowTaskIndex]);
                TaskData.m_CurrentTaskList.Add(TaskData.m_BronzeTaskList[m_GrowTaskIndex]);
            }
            // Saves only the task keys, not the rest of the profile.
            SaveTask();
            //设置任务动画
            if (MainGameManager.getInstance().m_Board != null)
            {
                MainGameManager.getInstance().m_Board.ReFreshTaskAnimation();
            }
        }
    }
    /// <summary>
    /// 领取成长目标任务中的任意一个表的任务
    /// </summary>
    public void GetGrowTaskReward(GrowTaskData r)
    {
        // Reward ID 6001 adds to money and 6002 adds to diamonds. Any other ID is treated as an
        // item and added to m_ItemDic with the reward count.
        switch (r.TaskRewardID)
        {
            case 6001:
                m_Money += r.TaskRewardNum;
                break;
            case 6002:
                m_Diamonds += r.TaskRewardNum;
                break;
            default:
                AddItem(r.TaskRewardID, r.TaskRewardNum);//这里的addItm默认商店中有此道具
                break;
        }
        // Marks only the tier of this task as collected. Moving to the next index is left to
        // ReFreshTask once all three tiers are collected.
        switch (r.TaskLevel)
        {
            case TASKLEVEL.GOLD:
                m_GrowGoldTaskisState = TASKSTATE.getted;
                break;
            case TASKLEVEL.SILVER:
                m_GrowSilverTaskState = TASKSTATE.getted;
                break;
            case TASKLEVEL.BRONZE:
                m_GrowBronzeTaskState = TASKSTATE.getted;
                break;
        }
        // SaveData also calls SaveTask, so both the reward and the new tier state are persisted.
        SaveData();
    }
    #endregion
    #region 存储检查
    public bool CheckHaveRole(int ID)
    {
        return m_HaveRoleList.Contains(ID);
    }
    public bool CheckHavePet(int ID)
    {
        return m_HavePetList.Contains(ID);
    }
    public bool AddRole(int ID)
    {
        // Returns true only when the role was not owned before. A newly owned role is also taken
        // out of m_UseRoleList.
        if (m_HaveRoleList.Contains(ID) == false)
        {
             m_HaveRoleList.Add(ID);
            //正在使用的列表中需要移除掉 
            if (m_UseRoleList.Contains(ID))
            {
                m_UseRoleList.Remove(ID);
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获取角色的信息
    /// </summary>
    /// <param name="ID">传入ID</param>
    /// <returns></returns>
    public GlobalConfigData.Player GetPlayerInformation(int ID)
    {
        // When no configured player has the ID, a freshly constructed default Player is returned,
        // so callers get a default object instead of null.
        GlobalConfigData.Player tempPlayer = new GlobalConfigData.Player();
        foreach (GlobalConfigData.Player temp in GlobalConfigData._Players)
        {
            if (ID == temp.ID)
            {
                tempPlayer = temp;
                break;
            }
        }
        return tempPlayer;
    }
    #endregion
    #region 存储修改
    /// <summary>判断是否是同一天，玩家前后两次玩游戏的日期</summary>
    /// <returns>true表示在同一天，false表示玩游戏的时间是两天</returns>
    public bool IsSameDate()
    {
        // Compares day, month and year of the current time with m_LastPlayGameTime. Any
        // difference, including across a month or year change, counts as a different date.
        if (DateTime.Now.Day != m_LastPlayGameTime.Day
            || DateTime.Now.Month != m_LastPlayGameTime.Month
            || DateTime.Now.Year != m_LastPlayGameTime.Year)
        {
            Debug.Log("the date of now and last game is not same:");
            Debug.Log(DateTime.Now);
            Debug.Log(m_LastGameTime);
            return false;
        }
        Debug.Log("this is the time of now:same");
        Debug.Log(DateTime.Now);
        return true;
    }
    /// <summary>
    /// 添加金币
    /// </summary>
    /// <param name="Num"></param>
    public void AddMoney(int Num)
    {
        // No bounds check: a negative Num subtracts and can leave the balance below zero.
        // AddDiamond and AddHp below behave the same way.
        m_Money += Num;
    }
    /// <summary>
    /// 添加钻石
    /// </summary>
    /// <param name="Num"></param>
    public void AddDiamond(int Num)
    {
        m_Diamonds += Num;
    }
    /// <summary>
    /// 添加Hp
    /// </summary>
    /// <param name="Num"></param>
    public void AddHp(int Num)
    {
        m_Hp += Num;
    }
    /// <summary>
    /// 添加侍宠
    /// </summary>
    /// <param name="ID"></param>
    public bool AddPet(int ID)
    {
        // Mirrors AddRole for pets. It returns true only on a new pet and takes that pet out of
        // m_UsePetList.
        if (m_HavePetList.Contains(ID) == false)
        {
            m_HavePetList.Add(ID);
            //正在使用的列表中需要移除掉
            if (m_UsePetList.Contains(ID))
            {
                m_UsePetList.Remove(ID);
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// 添加道具
    /// </summary>
    /// <param name="ID">道具ID</param>
    /// <param name="Num">道具数量</param>
    public void AddItem(int ID, int Num)
    {
        // A negative Num lowers the count, but the key stays in the dictionary even at zero or
        // below.
        if (m_ItemDic.ContainsKey(ID))
        {
            m_ItemDic[ID] += Num;
        }
        else
        {
            m_ItemDic.Add(ID, Num);
        }
    }
    /// <summary>
    /// 获取道具的数量
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns> 
    public int GetShopItemNum(int ID)
    {
        // Unknown item IDs read as zero owned.
        if (m_ItemDic.ContainsKey(ID))
        {
            return m_ItemDic[ID];
        }
        return 0;
    }
    #endregion
    #region 玩家唯一ID的获取
    /// <summary>获取玩家的ID /// </summary>
    /// <param name="getidfuc">成功获取ID以后的回调方法</param>
    public void GetPlayerGuid(GetIDSucFuc getidfuc)
    {
        // Stored in a field because the reply arrives later in GetPlayerSucced.
        m_getidsucfuc = getidfuc;
        getplayerguid = new NetBase(NetConfig.RegAdress);
        getplayerguid.m_NetType = NetType.GetID;
        // The request carries the device's unique identifier and the game version.
        getplayerguid.AddValue("userKey", SystemInfo.deviceUniqueIdentifier);
        getplayerguid.AddValue("version", GameConfig.Version.ToString());
        getplayerguid.m_func = GetPlayerSucced;
        getplayerguid.send(false);
    }
    /// <summary>
    /// 获取玩家唯一ID的成功回调方法
    /// </summary>
    /// <param name="json"></param>
    void GetPlayerSucced(string json)
    {
        // A reply starting with "-1" is dropped. m_guid stays unchanged and the caller's callback
        // is never run.
        if (json.StartsWith("-1"))
        {
            return;
        }
        Dictionary<string, object> tempdict = Json.Deserialize(json) as Dictionary<string, object>;
        // Throws KeyNotFoundException if the reply has no "userId" field.
        m_guid = tempdict["userId"].ToString();
        // The profile is saved before the callback runs, so the callback sees the new ID already
        // stored.
        SaveData();
        if (m_getidsucfuc != null) { m_getidsucfuc(); }        
    }
    #endregion
    #region 玩家血量时间的持久化
    /// <summary>保存最后进入游戏的时间点</summary>
    public void SaveHpTime()
    {
        // The timestamp is stored as six separate ints, down to the second, which LoadHpTime reads
        // back.
        int year = m_LastGameTime.Year;
        int month = m_LastGameTime.Month;
        int day = m_LastGameTime.Day;
        int hour = m_LastGameTime.Hour;
        int min = m_LastGameTime.Minute;
        int sec = m_LastGameTime.Second;
        PlayerPrefs.SetInt("m_HpLeftTime_year", year);
        PlayerPrefs.SetInt("m_HpLeftTime_month", month);
        PlayerPrefs.SetInt("m_HpLeftTime_day", day);
        PlayerPrefs.SetInt("m_HpLeftTime_hour", hour);
        PlayerPrefs.SetInt("m_HpLeftTime_minute", min);
        PlayerPrefs.SetInt("m_HpLeftTime_second", sec);
    }
    
    /// <summary>读取最后进入游戏的时间点数据</summary>
    public void  LoadHpTime()
    {
        // Each missing part falls back to the current clock. On a first run, m_LastGameTime is
        // therefore the moment of loading.
        int year = PlayerPrefs.GetInt("m_HpLeftTime_year", System.DateTime.Now.Year);
        int month = PlayerPrefs.GetInt("m_HpLeftTime_month", System.DateTime.Now.Month);
        int day = PlayerPrefs.GetInt("m_HpLeftTime_day", System.DateTime.Now.Day);
        int hour = PlayerPrefs.GetInt("m_HpLeftTime_hour", System.DateTime.Now.Hour);
        int min = PlayerPrefs.GetInt("m_HpLeftTime_minute", System.DateTime.Now.Minute);
        int sec = PlayerPrefs.GetInt("m_HpLeftTime_second", System.DateTime.Now.Second);
        if (year != 0)
        {
            m_LastGameTime = new DateTime(year, month, day, hour, min, sec);
        }
    }
#endregion

    #region 验证游戏的登陆日期
    /// <summary>保存上次登陆玩游戏的当 日期</summary>
    public void SaveLastLoginDate()
    { 
        // Unpadded year-month-day, the same shape that CheckSameDate splits and compares.
        m_LastLoginDate = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
        PlayerPrefs.SetString("m_LastLoginDate", m_LastLoginDate);
    }
    /// <summary>检查上次登陆玩游戏的日期是否是今天，用于签到物品的领取发放</summary>
    /// <returns>上次登陆日期是今天返回true</returns>
    public bool CheckSameDate()
    {
        string str_day =System.DateTime.Now.Day.ToString();
        string str_month = System.DateTime.Now.Month.ToString();
        string str_year = System.DateTime.Now.Year.ToString();
        // Compares text, not numbers. This works because both sides come from int.ToString without
        // padding; a stored "03" would never equal month "3". Fewer than three parts throws
        // IndexOutOfRangeException.
        string[] lastloginYMD=m_LastLoginDate.Split(new char[]{'-'});
        if(str_year != lastloginYMD[0])
        {
            return false;
        } 
        if(str_month != lastloginYMD[1])
        {
            return false;
        }
        if(str_day != lastloginYMD[2])
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// string 转化为datetime
    /// </summary>
    /// <param name="DateStr"></param>
    /// <returns>System.DateTime</returns>
    public DateTime GetDateFromString(string DateStr)
    {
        //2014-9-1
        string[] detestr = DateStr.Split(new char[]{'-'});
        // Expects unpadded or padded year-month-day. int.Parse throws on other text, and the
        // DateTime constructor throws on an impossible date.
        int day = int.Parse(detestr[2]);
        int month = int.Parse(detestr[1]);
        int year = int.Parse(detestr[0]);
        return new DateTime(year, month, day);
    }
    #endregion
    #region 验证Vip相关数据
    
    /// <summary>VIP奖励领取时间检验，验证上次领取日期是否是今天</summary>
    /// <returns>是否</returns>
    public bool CheckGetVipRewardDate()
    {
        // Same part-by-part text comparison as CheckSameDate, applied to the last VIP reward date.
        string str_day = System.DateTime.Now.Day.ToString();
        string str_month = System.DateTime.Now.Month.ToString();
        string str_year = System.DateTime.Now.Year.ToString();
        string[] m_GetVipRewardYMD = m_GetVipRewardDate.Split(new char[] { '-' });
        if (str_year != m_GetVipRewardYMD[0])
        {
            return false;
        }
        if (str_month != m_GetVipRewardYMD[1])
        {
            return false;
        }
        if (str_day != m_GetVipRewardYMD[2])
        {
            return false;
        }
        return true;
    }
    /// <summary>VIP剩余时间计算，用于玩家设置页面的显示</summary>
    /// <returns>返回Vip剩余时间以天为单位</returns>
    public int VipRemainDate()
    {
        int day = System.DateTime.Now.Day;
        int month = System.DateTime.Now.Month;
        int year = System.DateTime.Now.Year;
        string[] m_BuyVipDateYMD = m_BuyVipDate.Split(new char[] { '-' });
        // Only the calendar day of purchase and of today are used, so the time of day has no
        // effect on the count.
        DateTime now = new DateTime(int.Parse(m_BuyVipDateYMD[0]), int.Parse(m_BuyVipDateYMD[1]),int.Parse(m_BuyVipDateYMD[2]));
        TimeSpan outspan = new DateTime(year, month, day).Subtract(now);
        //购买日期晚于今天时，取消VIP
        if (outspan.Days < 0)
        {
            m_Vip = 0;
            PlayerPrefs.SetInt("m_Vip", m_Vip);
        }
        // Returns 30 minus the whole days since purchase. Bought 12 days ago gives 18. After more
        // than 30 days the result goes negative, and this method does not clear VIP in that case.
        // A purchase 2 days in the future gives Days = -2, returns 32 and has cleared m_Vip.
        return 30 - outspan.Days;
    }
    #endregion
}
