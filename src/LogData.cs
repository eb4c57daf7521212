/*
 * Records end-of-game and purchase events, stores them in PlayerPrefs as JSON, and uploads them in
 * batches. One LogMananger instance, reached through getInstance, holds two in-memory lists. Each
 * Add method appends one entry and then calls SaveLog, which rewrites both PlayerPrefs keys from
 * the full lists. LoadLog rebuilds the lists from those keys. SendLog turns each non-empty list
 * into a jsonLog field, sends it to its own address, then clears both lists and saves that empty
 * state. While the player guid is "0", SendLog sends nothing and only asks PlayerData for a guid.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using MiniJSON;
using System;

#region 日志
public class LogDataBass
{
	public string m_channelid;
	public string m_Version;
	/// <summary>
	/// Only the guid has a default, which is an empty string.
	/// </summary>
	public string m_guid =string.Empty;
}

public class EndGameLog:LogDataBass
{
	public string m_StartGameTime;
	public string  m_EndGameTime;
}

public class ConsumeLog : LogDataBass
{
	public int m_GoodsID;
	public int m_Gold;
	public string  m_ConsumeTime;
}
#endregion

public class LogMananger
{
	public DateTime m_StartGameTime;
	/// <summary>
	/// Created on the first getInstance call and returned unchanged on every later call.
	/// </summary>
	static LogMananger m_manager;
	public List<EndGameLog> m_EndGameLog = new List<EndGameLog>();
	public List<ConsumeLog> m_ConsumeLog = new List<ConsumeLog>();

	LogMananger()
	{
		// The start time is taken once, when getInstance first builds the instance, so every
		// end-game entry added afterwards reuses this same start time.
		m_StartGameTime = DateTime.Now;
	}

	static public LogMananger getInstance()
	{
		if (m_manager == null)
		{
			m_manager = new LogMananger();
		}
		return m_manager;
	}

  public void AddEndGameLog()
	{
		EndGameLog EndLog = new EndGameLog();
		
		EndLog.m_guid = PlayerData.getInstance().m_guid;
		EndLog.m_Version = GameConfig.Version.ToString();
		// Times are stored as 24-hour yyyy-MM-dd HH:mm:ss text, and LoadLog reads them back as
		// plain strings without parsing.
		EndLog.m_StartGameTime = string.Format("{0:yyyy-MM-dd HH:mm:ss}", m_StartGameTime);
		EndLog.m_EndGameTime = string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);
		m_EndGameLog.Add(EndLog);

		// Saving after each append keeps both PlayerPrefs keys equal to the in-memory lists once
		// an Add returns.
		LogMananger.getInstance().SaveLog();
	}
  
  public void AddConsumeLog(int GoodsID,int Gold)
	{
		ConsumeLog Consume = new ConsumeLog();
		Consume.m_guid = PlayerData.getInstance().m_guid;
		Consume.m_GoodsID = GoodsID;
		Consume.m_Gold =Gold;
		Consume.m_ConsumeTime = string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);
		Consume.m_Version = GameConfig.Version.ToString();
		m_ConsumeLog.Add(Consume);
		LogMananger.getInstance().SaveLog();
	}
	
  public void SendLog(bool b)
	{
		// A guid of "0" blocks sending, and the queued entries stay in the lists for a later call.
		if (PlayerData.getInstance().m_guid != "0")
		{
			//===================================================
			//游戏结束
			List<object> EndList = new List<object>();


			foreach (EndGameLog item in m_EndGameLog)
			{
				Dictionary<string, object> data = new Dictionary<string, object>();
				data.Add("version", item.m_Version);
				data.Add("startDate", item.m_StartGameTime);
				data.Add("stopDate", item.m_EndGameTime);
				// The uploaded userId is the current player guid, not the guid stored on the
				// entry.
				data.Add("userId", PlayerData.getInstance().m_guid);
				EndList.Add(data);
				
			}

			// An empty queue sends no request at all.
			if (EndList.Count != 0)
			{
				NetBase net = new NetBase(NetConfig.EndLogAdress);
				
				string jsonLog = Json.Serialize(EndList);
				net.AddValue("jsonLog", jsonLog);
				net.send(true);
			}
			// EndList is reused for the purchase batch, so it has to be emptied between the two
			// passes or end-game rows would be sent with the purchases.
			EndList.Clear();
			//=======================================================
			//购买渠道
			foreach (ConsumeLog item in m_ConsumeLog)
			{
				Dictionary<string, object> data = new Dictionary<string, object>();
				data.Add("version", item.m_Version);
				data.Add("createDate", item.m_ConsumeTime);
				data.Add("userId", PlayerData.getInstance().m_guid);
				data.Add("goodsId", item.m_GoodsID);
				data.Add("gold", item.m_Gold);
				EndList.Add(data);
			}

			if (EndList.Count != 0)
			{
				NetBase net1 = new NetBase(NetConfig.ShopLogAdress);
				string jsonLog = Json.Serialize(EndList);
				net1.AddValue("jsonLog", jsonLog);
				net1.send(true);
			}
			
			EndList.Clear();
			// The queues are emptied as soon as the send calls return, and SaveLog then stores
			// empty arrays so the next LoadLog restores nothing.
			m_EndGameLog.Clear();
			m_ConsumeLog.Clear();
			SaveLog();
		}
		else
		{
			// Requests a guid with a null callback; the logs stay queued until SendLog runs again
			// with a guid.
			PlayerData.getInstance().GetPlayerGuid(null);
		}
	}

	/// <summary>
	/// Builds the same dictionaries that SendLog uploads and writes them under the keys
	/// m_EndGameLog and m_ConsumeLog; an empty list is stored as [].
	/// </summary>
	public void SaveLog()
	{
		List<object> EndList = new List<object>();
		foreach (EndGameLog item in m_EndGameLog)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("version", item.m_Version);
			data.Add("startDate", item.m_StartGameTime);
			data.Add("stopDate", item.m_EndGameTime);
			data.Add("userId", PlayerData.getInstance().m_guid);
			EndList.Add(data);
		}

		PlayerPrefs.SetString("m_EndGameLog", Json.Serialize(EndList));
		EndList.Clear();

		foreach (var item in m_ConsumeLog)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("version", item.m_Version);
			data.Add("createDate", item.m_ConsumeTime);
			data.Add("userId", PlayerData.getInstance().m_guid);
			data.Add("goodsId", item.m_GoodsID);
			data.Add("gold", item.m_Gold);
			EndList.Add(data);
		}
		PlayerPrefs.SetString("m_ConsumeLog", Json.Serialize(EndList));
	}

	public void LoadLog()
	{
		// A missing key falls back to [], and a stored "null" is mapped to [] as well, so in
		// either case that list is left as it is in memory.
		string m_EndGameLogString = PlayerPrefs.GetString("m_EndGameLog","[]");
		string m_ConsumeLogString = PlayerPrefs.GetString("m_ConsumeLog","[]");

		if (m_EndGameLogString == "null")
			m_EndGameLogString = "[]";
		if (m_ConsumeLogString == "null")
			m_ConsumeLogString = "[]";

		if (m_EndGameLogString != "[]")
		{
			// A non-empty stored array replaces its in-memory list completely.
			var logList = Json.Deserialize(m_EndGameLogString) as List<object>;
			m_EndGameLog.Clear();
			for (int i = 0; i < logList.Count; i++)
			{
				var logMap = logList[i] as Dictionary<string, object>;
				EndGameLog log = new EndGameLog();
				log.m_guid = (string)logMap["userId"];
				log.m_Version = logMap["version"].ToString();
				log.m_StartGameTime =logMap["startDate"].ToString();
				log.m_EndGameTime = logMap["stopDate"].ToString();
				m_EndGameLog.Add(log);
			}
		}

		if (m_ConsumeLogString != "[]")
		{
			var logList = Json.Deserialize(m_ConsumeLogString) as List<object>;
			m_ConsumeLog.Clear();
			for (int i = 0; i < logList.Count; i++)
			{
				var logMap = logList[i] as Dictionary<string, object>;
				ConsumeLog log = new ConsumeLog();
				log.m_guid = logMap["userId"].ToString();
				log.m_Version = logMap["version"].ToString();
				log.m_ConsumeTime = logMap["createDate"].ToString();
				// MiniJSON returns whole numbers as long, so goodsId and gold pass through
				// ToString and int.Parse to become ints.
				log.m_GoodsID = int.Parse(logMap["goodsId"].ToString());
				log.m_Gold = int.Parse(logMap["gold"].ToString());
				m_ConsumeLog.Add(log);
			}
		}
	}
}
