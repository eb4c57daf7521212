/*
 * Singleton loader that reads GlobalConfigurations.xml into GlobalConfigData: global settings,
 * players with their skills, enemies, goodies, pets and the player skill list.
 */
using System.Xml;

public class BuildGlobalConfigurations
{
	private static BuildGlobalConfigurations m_Instance;

	private BuildGlobalConfigurations()
	{
	}

	public static BuildGlobalConfigurations getInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BuildGlobalConfigurations();
		}
		return m_Instance;
	}

	public void GetGlobelConfigurations()
	{
		XmlNode root = ConfigXml.Load("GlobalConfigurations");
		ConfigXml.Read(root.SelectSingleNode("GlobalSettings"), typeof(GlobalConfigData.GlobalSettings), GlobalConfigData._GlobalSetting);
		ConfigXml.ReadList(root, "Player", GlobalConfigData._Players);
		XmlNodeList players = root.SelectNodes("Player");
		// Pairs the i-th Player node with the i-th entry ReadList just added to _Players, since
		// both come from the same node order; each player's PlayerSkill children fill that
		// player's own list.
		for (int i = 0; i < players.Count; i++)
		{
			ConfigXml.ReadList(players[i], "PlayerSkill", GlobalConfigData._Players[i]._PlayerSkill);
		}
		ConfigXml.ReadList(root, "Enemy", GlobalConfigData._Enemys);
		ConfigXml.ReadList(root, "Goodie", GlobalConfigData._Goodies);
		ConfigXml.ReadList(root, "Pet", GlobalConfigData._Pets);
		ConfigXml.ReadList(root, "N_PlayerSkill", GlobalConfigData._PlayerSkillsList);
	}
}
