/*
 * Singleton loader that reads ShopConfigurations.xml into ShopData: shop-wide settings plus the
 * HP, role, pet, gold, diamond and secret goods lists.
 */
using System.Xml;

public class BuildShopConfigurations
{
	private static BuildShopConfigurations m_Instance;

	private BuildShopConfigurations()
	{
	}

	public static BuildShopConfigurations getInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BuildShopConfigurations();
		}
		return m_Instance;
	}

	public void GetShopConfigurations()
	{
		XmlNode root = ConfigXml.Load("ShopConfigurations");
		// With no target object, ConfigXml.Read writes the ShopSettings attributes into static
		// fields of ShopData.
		ConfigXml.Read(root.SelectSingleNode("ShopSettings"), typeof(ShopData), null);
		ConfigXml.ReadList(root, "HpGoods", ShopData.m_HpShopList);
		ConfigXml.ReadList(root, "RoleGoods", ShopData.m_RoleShopList);
		ConfigXml.ReadList(root, "PetGoods", ShopData.m_PetShopList);
		ConfigXml.ReadList(root, "GoldGoods", ShopData.m_GoldShopList);
		ConfigXml.ReadList(root, "DiamondGoods", ShopData.m_DiamondShopList);
		ConfigXml.ReadList(root, "SecreGoods", ShopData.m_SecreGoodsList);
	}
}
