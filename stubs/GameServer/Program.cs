// Stand-in of the game's HTTP server (the addresses in src/NetConfig.cs): plain HTTP on 127.0.0.1, storage in memory.
// Routes (POST form fields): register, loginReward, rank, addDiamond, endLog, shopLog, notice, newCard; admin: grant (userId, gemIncrement).
// Usage: GameServer [port] (default 18080); in-process: GameServer.Start(port), port 0 picks a free one.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

static class Program
{
    static void Main(string[] args)
    {
        GameServerHandle server = GameServer.Start(args.Length > 0 ? int.Parse(args[0]) : GameServer.DefaultPort);
        Console.WriteLine("game server on " + server.Address);
        Thread.Sleep(Timeout.Infinite);
    }
}

public static class GameServer
{
    public const int DefaultPort = 18080;

    public static GameServerHandle Start(int port)
    {
        if (port == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        return new GameServerHandle(port);
    }
}

public sealed class GameServerHandle
{
    class User
    {
        public string Key, Name = "";
        public DateTime LastLogin;
        public int Days, Gems;
        public bool NewCard;
        public Dictionary<string, (int Score, string Img, int Vip)> Best = new Dictionary<string, (int, string, int)>();
    }

    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, User> users = new Dictionary<string, User>();
    public readonly int Port;
    public readonly string Address;
    public string Notice = "Welcome! New roles and pets are waiting in the shop.";
    public Func<DateTime> Now = () => DateTime.Now;
    public readonly List<string> EndLogs = new List<string>(), ShopLogs = new List<string>();

    internal GameServerHandle(int port)
    {
        Port = port;
        Address = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Address);
        listener.Start();
        new Thread(Loop) { IsBackground = true }.Start();
    }

    public void Stop() => listener.Close();

    public void Grant(string userId, int gems)
    {
        lock (users) users[userId].Gems += gems;
    }

    void Loop()
    {
        while (true)
        {
            HttpListenerContext c;
            try { c = listener.GetContext(); } catch { return; }
            string answer;
            try
            {
                NameValueCollection f = HttpUtility.ParseQueryString(new StreamReader(c.Request.InputStream).ReadToEnd());
                lock (users) answer = Answer(c.Request.Url.AbsolutePath.Trim('/'), f);
            }
            catch { answer = "-1"; }
            if (answer == null) c.Response.StatusCode = 404;
            byte[] body = Encoding.UTF8.GetBytes(answer ?? "not found");
            c.Response.ContentType = "text/plain; charset=utf-8";
            try { c.Response.OutputStream.Write(body, 0, body.Length); c.Response.Close(); }
            catch (HttpListenerException) { } // the client went away before reading its answer
        }
    }

    string Answer(string path, NameValueCollection f)
    {
        string id = f["userId"] ?? "";
        users.TryGetValue(id, out User u);
        if (u == null && id != "") users[id] = u = new User(); // an id saved before a restart is still a player
        DateTime today = Now().Date;
        switch (path)
        {
            case "register":
                foreach (var p in users) if (p.Value.Key == f["userKey"]) return Json(new { userId = p.Key });
                for (int n = 10001; users.ContainsKey(id = n.ToString()); n++) { } // the next free id
                users[id] = new User { Key = f["userKey"] };
                return Json(new { userId = id });
            case "loginReward":
                if (u == null) return "-1";
                if (u.LastLogin == today) return "-1";
                u.Days = u.LastLogin == today.AddDays(-1) ? u.Days % 7 + 1 : 1;
                u.LastLogin = today;
                return Json(new { cumulative = u.Days.ToString() });
            case "addDiamond":
                if (u == null) return "-1";
                int gems = u.Gems;
                u.Gems = 0;
                return Json(new { gemIncrement = gems });
            case "grant":
                u.Gems += int.Parse(f["gemIncrement"]);
                return "1";
            case "endLog":
                EndLogs.Add(f["jsonLog"]);
                return "1";
            case "shopLog":
                ShopLogs.Add(f["jsonLog"]);
                return "1";
            case "notice":
                return Notice;
            case "newCard":
                if (u == null || u.NewCard) return "-1";
                u.NewCard = true;
                return "1";
            case "rank":
                return Rank(id, u, f["userName"] ?? "", f["scoresJson"], today);
        }
        return null;
    }

    string Rank(string id, User u, string name, string scoresJson, DateTime today)
    {
        if (id == "" || name == "") return "-1";
        if (users.Any(p => p.Key != id && p.Value.Name == name)) return "-2";
        foreach (JsonElement e in JsonDocument.Parse(scoresJson).RootElement.EnumerateArray())
        {
            string date = e.GetProperty("date").GetString();
            int score = e.GetProperty("scores").GetInt32();
            if (!u.Best.TryGetValue(date, out var b) || b.Score < score)
                u.Best[date] = (score, e.GetProperty("imgId").GetString(), e.GetProperty("isVIP").GetInt32());
        }
        u.Name = name;
        string t = today.ToString("yyyyMMdd"), month = today.ToString("yyyyMM");
        string monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7)).ToString("yyyyMMdd");
        var day = Board(d => d == t);
        var week = Board(d => string.CompareOrdinal(d, monday) >= 0 && string.CompareOrdinal(d, t) <= 0);
        var history = Board(d => true);
        int highest = Place(history, id);
        return Json(new Dictionary<string, object>
        {
            ["highestScores"] = Best(history, id), ["todayScores"] = Best(day, id), ["weekScores"] = Best(week, id),
            ["todayRangking"] = Place(day, id), ["weekRangking"] = Place(week, id), ["highestRanking"] = highest,
            ["todayRankList"] = Rows(day.Take(10)), ["weekRankList"] = Rows(week.Take(10)),
            ["monthRankList"] = Rows(Board(d => d.StartsWith(month)).Take(10)), ["historyRankList"] = Rows(history.Take(10)),
            ["personalRankList"] = Rows(history.Skip(Math.Max(0, highest - 4)).Take(7)),
        });
    }

    List<KeyValuePair<string, (int Score, string Img, int Vip)>> Board(Func<string, bool> inPeriod)
    {
        var list = new List<KeyValuePair<string, (int Score, string Img, int Vip)>>();
        foreach (var p in users)
        {
            var days = p.Value.Best.Where(d => inPeriod(d.Key)).Select(d => d.Value).OrderByDescending(v => v.Score).ToList();
            if (days.Count > 0) list.Add(new KeyValuePair<string, (int, string, int)>(p.Key, days[0]));
        }
        return list.OrderByDescending(x => x.Value.Score).ToList();
    }

    static int Place(List<KeyValuePair<string, (int Score, string Img, int Vip)>> board, string id) => board.FindIndex(x => x.Key == id) + 1;

    static int Best(List<KeyValuePair<string, (int Score, string Img, int Vip)>> board, string id) => board.Where(x => x.Key == id).Select(x => x.Value.Score).FirstOrDefault();

    List<object> Rows(IEnumerable<KeyValuePair<string, (int Score, string Img, int Vip)>> rows) =>
        rows.Select(x => (object)new Dictionary<string, object>
        {
            ["imgId"] = x.Value.Img, ["isVIP"] = x.Value.Vip, ["scores"] = x.Value.Score, ["userName"] = users[x.Key].Name, ["userId"] = x.Key,
        }).ToList();

    static string Json(object o) => JsonSerializer.Serialize(o);
}
