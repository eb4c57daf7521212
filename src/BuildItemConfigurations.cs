/*
 * Singleton loader that reads ItemConfigurations.xml and refills the game, shop, conceal and role
 * item lists in ItemData, with ReadList clearing each list first.
 */
using System.Xml;

public class BuildItemConfigurations
{
	private static BuildItemConfigurations m_Instance;

	private BuildItemConfigurations()
	{
	}

	public static BuildItemConfigurations getInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BuildItemConfigurations();
		}
		return m_Instance;
	}

	public void GetItemConfigurations()
	{
		XmlNode root = ConfigXml.Load("ItemConfigurations");
		ConfigXml.ReadList(root, "GameItem", ItemData.GameItemList);
		ConfigXml.ReadList(root, "ShopItem", ItemData.ShopItemList);
		ConfigXml.ReadList(root, "ConcealItem", ItemData.ConcealItemList);
		ConfigXml.ReadList(root, "RoleItem", ItemData.RoleItemList);
	}
}
