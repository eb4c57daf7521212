/*
 * Singleton loader that reads GameConfigurations.xml through ConfigXml and fills the capsule-toy
 * cost settings, the four egg prize pools and the new-player card item list.
 */
using System.Xml;

public class BuildGameConfigurations
{
	private static BuildGameConfigurations m_Instance;

	private BuildGameConfigurations()
	{
	}

	public static BuildGameConfigurations getInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BuildGameConfigurations();
		}
		return m_Instance;
	}

	public void GetGameConfigurations()
	{
		XmlNode root = ConfigXml.Load("GameConfigurations");
		// The configure object is filled in place, and each ReadList below clears its target list
		// first, so calling this again replaces the data rather than appending to it.
		ConfigXml.Read(root.SelectSingleNode("CapsuleToysConfigure"), typeof(CapsuleToysConfigureData), CapsuleToys.capsuleToysConfigureData);
		ConfigXml.ReadList(root, "BronzeEgg", CapsuleToys.bronzeEggList);
		ConfigXml.ReadList(root, "SilverEggEasy", CapsuleToys.silverEggEasyList);
		ConfigXml.ReadList(root, "SilverEggHard", CapsuleToys.silverEggHardList);
		ConfigXml.ReadList(root, "GoldEgg", CapsuleToys.goldEggList);
		ConfigXml.ReadList(root, "NewPlayerCardItem", NewPlayerCardData.ItemList);
	}
}
