/*
 * Holds level configuration in static fields: background speed factors per layer for the normal
 * and running states, speed-up points, and level waves listing the maps to run.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelConfigData
{
	//公共事件数据，玩家跑动运行时间，动态向前的背景的速度，动态地面跑的速度，动态后两层背景的速度
	public static LevelSettings _LevelSettings = new LevelSettings();
	/// <summary>
	/// Bg multiplies GameData._NowSpeed by these: the Front fields for group 0, Ground for group 1,
	/// and Bg01 to Bg03 for groups 2 to 4.
	/// </summary>
	public class LevelSettings
	{
		public float FrontNormalSpeed;
		public float FrontRunSpeed;
		public float GroundNormalSpeed;
		public float GroundRunSpeed;
		public float Bg01NormalSpeed;
		public float Bg01RunSpeed;
		public float Bg02NormalSpeed;
		public float Bg02RunSpeed;
		public float Bg03NormalSpeed;
		public float Bg03RunSpeed;
	}
	
	//数据集合，速度加速限制
	//速度提升点，用 魔法僵尸出现来做，可能设计上要调整
	public static List<SpeedUp> _SpeedUp = new List<SpeedUp>();
	public class SpeedUp
	{
		public int ID;
		public string Name = string.Empty;
		public float StartMeters = 0f;
		/// <summary>
		/// The default 1 means an entry with no rate set leaves the speed unchanged when it is used
		/// as a multiplier.
		/// </summary>
		public float SpeedRate = 1f;
	}
	
	//普通跑地图的数据
	public static LevelWave _LevelWaves = new LevelWave();
	public class LevelWave
	{
		public int LevelCount;
		public int MapCount;//作废
		public int StartLoopMaps;//作废
		public List<Maps> _LevelMaps = new List<Maps>();
	}
	
	/// <summary>
	/// A map group with a start distance, a hard level (default 1), a loop flag (default off) and
	/// the maps it holds.
	/// </summary>
	public class Maps
	{
		public int ID;
		public string Name = string.Empty;
		public float StartMeters = 0f;
		public int HardID = 1;
		public int RunMapCount;
		public bool LoopType = false;
		public List<_Map> _Maps = new List<_Map>();
	}
	public class _Map
	{
		public int ID;
		public string Name = string.Empty;
	}
}
