/*
 * Describes one map: its metadata and a list of nodes, each placing an actor of a given type and
 * ID at an x and y position.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapData {
	//地图数据
	public int MapCount;
	public string Name = string.Empty;
	public int WaveID;
	public int MapLevel;
	public float MapLength;
	public string MapVersion = "1.0.0";
	public string MapDate = "2014-07-09";
	
	public List<MapNode> _MapNodes = new List<MapNode>();
	
	public class MapNode {
		public int ID;
		public bool WaitPlaced = false;
		public string ActorType = string.Empty;
		public int ActorID;
		public float ActorXPos;
		public float ActorYPos;
		
		/// <summary>
		/// Resets every field to the same value it starts with, so a reused node matches a new one.
		/// </summary>
		public void MapNodeInit() {
			ID = 0;
			WaitPlaced = false;
			ActorType = string.Empty;
			ActorID = 0;
			ActorXPos = 0f;
			ActorYPos = 0f;
		}
	}
}
