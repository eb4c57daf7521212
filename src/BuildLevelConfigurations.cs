/*
 * Singleton loader that reads LevelConfigurations.xml into LevelConfigData: level settings,
 * speed-up steps and the nested wave, map-group and map data.
 */
using System.Xml;

public class BuildLevelConfigurations
{
	private static BuildLevelConfigurations m_Instance;

	private BuildLevelConfigurations()
	{
	}

	public static BuildLevelConfigurations getInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BuildLevelConfigurations();
		}
		return m_Instance;
	}

	public void GetLevelConfigurations()
	{
		XmlNode root = ConfigXml.Load("LevelConfigurations");
		ConfigXml.Read(root.SelectSingleNode("LevelSettings"), typeof(LevelConfigData.LevelSettings), LevelConfigData._LevelSettings);
		ConfigXml.ReadList(root, "SpeedUp", LevelConfigData._SpeedUp);
		XmlNode wave = root.SelectSingleNode("LevelWave");
		// LevelWave is read twice: its attributes go into the _LevelWaves object, then its Maps
		// children go into _LevelMaps; the loop pairs each Maps node with the entry at the same
		// index to fill that entry's Map list.
		ConfigXml.Read(wave, typeof(LevelConfigData.LevelWave), LevelConfigData._LevelWaves);
		ConfigXml.ReadList(wave, "Maps", LevelConfigData._LevelWaves._LevelMaps);
		XmlNodeList maps = wave.SelectNodes("Maps");
		for (int i = 0; i < maps.Count; i++)
		{
			ConfigXml.ReadList(maps[i], "Map", LevelConfigData._LevelWaves._LevelMaps[i]._Maps);
		}
	}
}
