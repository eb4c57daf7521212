/*
 * Streams level maps into the scene as sprite prefabs. Start parses every map named in the level
 * config once and caches it by name. Each fixed step, while the end of placed content is at or
 * left of PlaceX, NextMap chooses a map by run distance and per-group counts, and PlaceMap spawns
 * its nodes from m_MapEndX and moves that end right by the map length. The end then scrolls left
 * using the same formula as the sprites' horizontal movement.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class LoadMapData : MonoBehaviour {

	//地图从这里开始放置，之后和精灵一样向左移动
	public float PlaceX = 10f;
	public float LineSpeed = 0.1f;
	public string EnemysFolder = "Prefabs/Enemys/";
	public string GoodiesFolder = "Prefabs/Goodies/";

	private Dictionary<string, MapData> m_MapDatas = new Dictionary<string, MapData>();
	//已放置地图的结束位置
	private float m_MapEndX;
	/// <summary>
	/// Index of the current group in _LevelMaps, and how many maps it has placed since it was
	/// entered or reset.
	/// </summary>
	private int m_LevelIndex;
	private int m_RunMapCount;
	
	// Use this for initialization
	void Awake()
	{
	}

	void Start ()
	{
		m_MapEndX = PlaceX;
		foreach (LevelConfigData.Maps maps in LevelConfigData._LevelWaves._LevelMaps)
		{
			foreach (LevelConfigData._Map map in maps._Maps)
			{
				if (!m_MapDatas.ContainsKey(map.Name))
				{
					m_MapDatas[map.Name] = ReadMapData(map.Name);
				}
			}
		}
	}
	
	// FixedUpdate: the maps move as the sprites do
	void FixedUpdate ()
	{
		if (!GameData._GameStart || GameData._GamePause || GameData._GameDiePause)
			return;

		if (ReviveManager.getInstance().m_Board.gameObject.activeSelf)
			return;

		if (BalanceManager.getInstance().m_Board.gameObject.activeSelf)
			return;

		// Places maps back to back; with PlaceX 10 and the end at 9.9, a map of length 30 moves
		// the end to 39.9.
		while (m_MapEndX <= PlaceX)
		{
			PlaceMap(NextMap());
		}

		if (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning || GameData._N_Running)
		{
			// While running, the step is scaled by RunSpeed/NormalSpeed; at twice normal speed
			// with LineSpeed 0.1 the end moves 0.2.
			m_MapEndX -= GameData._RunSpeed/GameData._NormalSpeed*GameData._SpeedRate*LineSpeed;
		}
		else
		{
			m_MapEndX -= GameData._SpeedRate*LineSpeed;
		}
	}

	//读取MapCreator保存的地图文件
	MapData ReadMapData(string name)
	{
		XmlElement nodes = (XmlElement)ConfigXml.Load(name).SelectSingleNode("MapNodes");
		MapData data = new MapData();
		data.Name = name;
		data.MapCount = int.Parse(nodes.GetAttribute("TotalCount"));
		data.WaveID = int.Parse(nodes.GetAttribute("WaveID"));
		data.MapLevel = int.Parse(nodes.GetAttribute("MapLevel"));
		// InvariantCulture so the length always parses with a '.' decimal point.
		data.MapLength = float.Parse(nodes.GetAttribute("MapLength"), CultureInfo.InvariantCulture);
		data.MapVersion = nodes.GetAttribute("MapVersion");
		data.MapDate = nodes.GetAttribute("MapDate");
		ConfigXml.ReadList(nodes, "MapNode", data._MapNodes);
		return data;
	}

	//跑到的距离决定地图组，每组跑RunMapCount张地图，不循环的组跑完后进入下一组
	MapData NextMap()
	{
		List<LevelConfigData.Maps> levels = LevelConfigData._LevelWaves._LevelMaps;
		// The last later group whose StartMeters has been reached wins, and entering a group
		// restarts its count.
		for (int i = m_LevelIndex + 1; i < levels.Count; i++)
		{
			if (levels[i].StartMeters <= GameData._OnceDistance)
			{
				m_LevelIndex = i;
				m_RunMapCount = 0;
			}
		}
		// A finished group hands over to the next unless it loops or is the last; either way the
		// count restarts.
		if (m_RunMapCount >= levels[m_LevelIndex].RunMapCount)
		{
			if (!levels[m_LevelIndex].LoopType && m_LevelIndex + 1 < levels.Count)
			{
				m_LevelIndex++;
			}
			m_RunMapCount = 0;
		}
		List<LevelConfigData._Map> maps = levels[m_LevelIndex]._Maps;
		// Takes maps in order and wraps; with 3 maps a count of 4 picks index 1.
		return m_MapDatas[maps[m_RunMapCount++ % maps.Count].Name];
	}

	void PlaceMap(MapData data)
	{
		foreach (MapData.MapNode node in data._MapNodes)
		{
			string path = string.Empty;
			if (node.ActorType == "Enemy")
			{
				foreach (GlobalConfigData.Enemy obj in GlobalConfigData._Enemys)
				{
					if (obj.ID == node.ActorID)
						path = EnemysFolder + obj.PrefabName;
				}
			}
			else
			{
				foreach (GlobalConfigData.Goodie obj in GlobalConfigData._Goodies)
				{
					if (obj.ID == node.ActorID)
						path = GoodiesFolder + obj.PrefabName;
				}
			}
			GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
			// Node X is relative to the map start; Y is absolute.
			GameObject go = (GameObject)Instantiate(prefab, new Vector3(m_MapEndX + node.ActorXPos, node.ActorYPos, 0), Quaternion.identity);
			go.GetComponent<GameSprite>().ID = node.ActorID;
			go.GetComponent<GameSprite>().ActorType = node.ActorType;
		}
		m_MapEndX += data.MapLength;
	}
}
