/*
 * Singleton loader that reads LoginRewardConfigurations.xml and refills RewardData's login and VIP
 * reward lists from their LoginReward and VipReward nodes.
 */
using System.Xml;

public class BuildLoginRewardConfigurations
{
	private static BuildLoginRewardConfigurations m_Instance;

	private BuildLoginRewardConfigurations()
	{
	}

	public static BuildLoginRewardConfigurations getInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BuildLoginRewardConfigurations();
		}
		return m_Instance;
	}

	public void GetLoginRewardConfigurations()
	{
		XmlNode root = ConfigXml.Load("LoginRewardConfigurations");
		ConfigXml.ReadList(root, "LoginReward", RewardData.LoginRewardDataList);
		ConfigXml.ReadList(root, "VipReward", RewardData.VipRewardDataList);
	}
}
