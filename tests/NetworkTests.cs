/*
 * Runs the game against an in-process GameServer whose clock the tests set. Covered are login
 * rewards by day, the rank board and its upload, choosing a name, granted diamonds, queued logs,
 * the notice, the new-player card, and offline or silent-server errors. Each Launch saves any
 * setup, boots, points the game at the server and moves the server's day, so several launches in
 * one test act as successive login days.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class NetworkTests : Play, IDisposable
{
    static readonly DateTime Day = new DateTime(2026, 3, 4, 12, 0, 0);
    readonly GameServerHandle Server = GameServer.Start(0);

    public NetworkTests() { Server.Now = () => Day; }

    /// <summary>
    /// Listing IDisposable again on this class makes this method the one the interface calls, so
    /// the server stops before the base cleanup runs.
    /// </summary>
    public new void Dispose() { Server.Stop(); base.Dispose(); }

    // A launch as the player starts the app, up to the login-reward reply.
    string Launch(int day = 0, Action<PlayerData> set = null)
    {
        // Saving before Boot lets the launched game read the changed fields.
        if (set != null) { set(Player); Player.SaveData(); }
        Boot();
        NetConfig.BaseAdress = Server.Address;
        Server.Now = () => Day.AddDays(day);
        return Do("wait 3", "show");
    }

    void Score(string user, string name, string date, int score)
    {
        // Posts one score straight to the server's rank endpoint, with dates as yyyyMMdd. Wait
        // blocks until the post finishes, so the entry exists before the game asks for any list.
        using (var c = new HttpClient())
            c.PostAsync(Server.Address + "rank", new FormUrlEncodedContent(new Dictionary<string, string> { { "userId", user }, { "userName", name },
                { "scoresJson", "[{\"date\":\"" + date + "\",\"imgId\":\"1010_icon_s\",\"isVIP\":0,\"scores\":" + score + "}]" } })).Wait();
    }

    [Fact]
    public void TheIdIsKeptAndEachLoginDayCreditsItsRewardThenTheSecretShopMayShow()
    {
        var s = Launch();
        string id = Player.m_guid;
        Assert.NotEqual("", id);
        Assert.Contains("Day1: Got<tick> Icon<coin>", s);
        Assert.Equal(200, Player.m_Money);
        Launch(1);
        Assert.Equal(id, Player.m_guid);
        s = Launch(2);
        Assert.Contains("Day2: Got<tick>", s);
        Assert.Contains("Day3: Got<tick> Icon<diamond>", s);
        // By day three the first three days are ticked, day three's diamond reward gives 5, and
        // day four stays masked.
        Assert.Contains("Day4: Mask<mask>", s);
        Assert.Equal(5, Player.m_Diamonds);
        Assert.DoesNotContain("SecretShopBoard", s);
        Assert.Contains("SecretShopBoard", Do("click ContinueLoginBoard/CloseButton", "wait 1", "show"));
        Assert.False(GameManager.getInstance().Login);

        // On day four the reward adds two of item 5107 to the one seeded, and coins have reached
        // 500 over the four days.
        s = Launch(3, p => p.m_ItemDic[5107] = 1);
        Assert.Contains("Day4: Got<tick> Icon<item_5107>", s);
        Assert.Equal(3, Player.m_ItemDic[5107]);
        Assert.Equal(500, Player.m_Money);
    }

    [Fact]
    public void TheRankBoardUploadsMyDailyBestAndItsTabsSwitchLists()
    {
        // Rival scores on the server's day and Oldie years earlier. Oldie is therefore left out of
        // today's and the month's lists but tops the history, where Me ranks third behind Oldie
        // and Rival.
        Score("r1", "Rival", "20260304", 9000);
        Score("r2", "Oldie", "20200101", 20000);
        Launch();
        Player.m_Name = "Me";
        Player.m_LastSroce = 4321;
        Player.CheckEveryDayBestSroce(new BestScore(4321, 2026, 3, 4, "1009_icon", 0));
        var s = Do("click ContinueLoginBoard/CloseButton", "wait 1", "click RankButton", "wait 1", "show");
        // Opening the board uploads the queued daily best and empties the queue.
        Assert.Empty(Player.m_EveryDayBestScoreList);
        Assert.Contains("RankItem1: NameLabel=\"Rival\" NameLabelBack=\"Rival\" RankLabel=\"1\" ScoreLabel=\"9000\"", s);
        Assert.Contains("RankItem2: NameLabel=\"Me\" NameLabelBack=\"Me\" RankLabel=\"2\" ScoreLabel=\"4321\" HeadIcon<1009_icon_s> MySelf<myself>", s);
        Assert.DoesNotContain("Oldie", s);
        Assert.Contains("NameLabel=\"Me\" LastSroceLabel=\"4321\" TodayBestSroceLabel=\"4321\" TodayRankLabel=\"2\"", s);
        Assert.Contains("HistorySroceLabel=\"4321\" HistoryRankLabel=\"3\"", s);
        Assert.Contains("RankItem1: Gold<medal_gold> NameLabel=\"Oldie\"", Do("click HistoryRankButton", "wait 1", "show"));
        Assert.DoesNotContain("Oldie", Do("click MonthRankButton", "wait 1", "show"));
        s = Do("click MyRankButton", "wait 1", "show");
        Assert.Contains("NameLabel=\"Oldie\" NameLabelBack=\"Oldie\" RankLabel=\"1\"", s);
        Assert.Contains("NameLabel=\"Me\" NameLabelBack=\"Me\" RankLabel=\"3\"", s);
        Assert.DoesNotContain("medal_gold", s);
        Assert.Contains("RankItem2: Silver<medal_silver> NameLabel=\"Me\"", Do("click WeekRankButton", "wait 1", "show"));
        Assert.DoesNotContain("RankBoard", Do("click RankBoard/CloseButton", "wait 1", "show"));
    }

    [Fact]
    public void ANameIsAskedFirstEmptyDoesNothingTakenIsRefusedFreeIsSavedAndOpensTheRank()
    {
        Score("r1", "Rival", "20260304", 9000);
        Launch();
        Player.CheckEveryDayBestSroce(new BestScore(4321, 2026, 3, 4, "1009_icon", 0));
        // With no name set, this path ends on the name board without any taken-name error.
        var s = Do("click ContinueLoginBoard/CloseButton", "wait 1", "click RankButton", "wait 1", "click OKButton", "wait 1", "show");
        Assert.Contains("CreatePlayerBoard", s);
        Assert.DoesNotContain("This name is taken", s);
        s = Do("type InputLabel Rival", "click OKButton", "wait 1", "show");
        Assert.Contains("NameErrorBoard: Text=\"This name is taken\"", s);
        Assert.Equal("", Player.m_Name);
        Assert.Single(Player.m_EveryDayBestScoreList);
        Assert.DoesNotContain("NameErrorBoard", Do("click OKbuttonNameError", "wait 1", "show"));
        s = Do("type InputLabel Bob", "click OKButton", "wait 1", "show");
        Assert.DoesNotContain("CreatePlayerBoard", s);
        Assert.Contains("RankBoard", s);
        // Bob is saved and the rank board opens; the last score is 0 because this test never sets
        // it.
        Assert.Contains("NameLabel=\"Bob\" LastSroceLabel=\"0\" TodayBestSroceLabel=\"4321\"", s);
        Launch();
        Assert.Equal("Bob", Player.m_Name);
    }

    [Fact]
    public void SettingsCreditTheGrantedDiamondsOnce()
    {
        Launch();
        // The grant is picked up through the settings board, and opening settings twice still
        // credits the 50 only once.
        Server.Grant(Player.m_guid, 50);
        Do("click ContinueLoginBoard/CloseButton", "wait 1", "click SetGameButton", "wait 1", "click SetUpGameBoard/CloseButton", "wait 1", "click SetGameButton", "wait 1");
        Assert.Equal(50, Player.m_Diamonds);
    }

    [Fact]
    public void PendingLogsAreSentAfterLoginAndCleared()
    {
        Launch();
        // One consume log and one end-game log are queued, and the next day's launch sends them
        // after login. The stored consume queue is then empty, and a third launch sends nothing
        // more.
        LogMananger.getInstance().AddConsumeLog(5101, 500);
        LogMananger.getInstance().AddEndGameLog();
        Launch(1);
        Assert.Contains("\"goodsId\":5101", Assert.Single(Server.ShopLogs));
        Assert.Contains("\"userId\":\"" + Player.m_guid + "\"", Assert.Single(Server.EndLogs));
        Assert.Equal("[]", PlayerPrefs.GetString("m_ConsumeLog"));
        Launch(2);
        Assert.Single(Server.ShopLogs);
    }

    [Fact]
    public void TheNoticeShowsAndCloses()
    {
        Server.Notice = "Double coins this weekend";
        Launch();
        var s = Do("click ContinueLoginBoard/CloseButton", "wait 1", "click NoticeButton", "wait 1", "show");
        Assert.Contains("NoticeLabel=\"Double coins this weekend\"", s);
        Assert.DoesNotContain("NoticeBoard", Do("click NoticeBoard/CloseButton", "wait 1", "show"));
    }

    [Fact]
    public void TheNewPlayerCardIsClaimedOnce()
    {
        Launch();
        Do("click ContinueLoginBoard/CloseButton", "wait 1", "click NewCardButton", "wait 1", "click NewPlayerCardBoard/GetButton", "wait 1");
        int money = Player.m_Money, diamonds = Player.m_Diamonds;
        Assert.Equal(1, Player.m_NewCard);
        // The card's prize varies, so only some gain over the 200 login coins, in diamonds or
        // items, is required.
        Assert.True(money > 200 || diamonds > 0 || Player.m_ItemDic.Count > 0);
        Assert.DoesNotContain("NewCardButton", Do("show"));
        // With the local flag reset, the claim is refused for the same id: the flag stays 0 and
        // the balances do not change.
        Launch(0, p => p.m_NewCard = 0);
        Do("click NewCardButton", "wait 1", "click NewPlayerCardBoard/GetButton", "wait 1");
        Assert.Equal(0, Player.m_NewCard);
        Assert.Equal(money, Player.m_Money);
        Assert.Equal(diamonds, Player.m_Diamonds);
    }

    [Fact]
    public void OfflineEachRequestOpensItsPopupAndOkClosesIt()
    {
        Launch();
        Do("click ContinueLoginBoard/CloseButton", "wait 1", "offline on");
        foreach (var clicks in new[] { "RankButton", "NewCardButton|wait 1|click NewPlayerCardBoard/GetButton" })
        {
            // Steps are written joined by | and split into separate Do arguments; each failed
            // request shows the same popup, which OK closes.
            var s = Do(("click " + clicks + "|wait 1|show").Split('|'));
            Assert.Contains("NetError: Text=\"Network error\"", s);
            Assert.DoesNotContain("RankBoard", s);
            Assert.DoesNotContain("NetError:", Do("click OKbuttonNetError", "wait 1", "show"));
        }
        Assert.Equal(0, Player.m_NewCard);
        Boot();
        var t = Do("offline on", "wait 3", "show");
        Assert.Contains("NetErrorWithLogin: Text=\"Network error, login failed\"", t);
        Assert.DoesNotContain("ContinueLoginBoard", t);
        Assert.DoesNotContain("NetErrorWithLogin", Do("click OKbuttonNetErrorWithLogin", "wait 1", "show"));
        Assert.False(GameManager.getInstance().Login);
    }

    [Fact]
    public void AServerThatNeverAnswersTimesOutAfterNetTimeOut()
    {
        // Accepts connections but never answers, so the request runs into the game's timeout; the
        // accepted sockets are kept in a list so they stay referenced.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        var held = new List<Socket>();
        silent.BeginAcceptSocket(Accept, Tuple.Create(silent, held));
        Launch();
        NetConfig.BaseAdress = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
        Do("click ContinueLoginBoard/CloseButton", "wait 1", "click RankButton");
        // There must be no error half a second before NetTimeOut, and one within a second after
        // it.
        Assert.DoesNotContain("NetError", Do("wait " + (UiProperties.NetTimeOut - 0.5f), "show"));
        Assert.Contains("NetError: Text=\"Network error\"", Do("wait 1", "show"));
        silent.Stop();
    }

    static void Accept(IAsyncResult r)
    {
        var (listener, held) = (Tuple<TcpListener, List<Socket>>)r.AsyncState;
        // Each callback re-arms the accept for the next connection, and the lock guards the list
        // against callbacks on other threads. Catching ObjectDisposedException lets the loop end
        // quietly once the listener is disposed.
        try { lock (held) held.Add(listener.EndAcceptSocket(r)); listener.BeginAcceptSocket(Accept, r.AsyncState); } catch (ObjectDisposedException) { }
    }
}
