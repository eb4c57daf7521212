/*
 * Singleton loader that reads TaskConfigurations.xml and refills TaskData's gold, silver and
 * bronze task lists and its grow task gift list.
 */
using System.Xml;

public class BuildTaskConfigurations
{
	private static BuildTaskConfigurations m_Instance;

	private BuildTaskConfigurations()
	{
	}

	public static BuildTaskConfigurations getInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BuildTaskConfigurations();
		}
		return m_Instance;
	}

	public void GetTaskConfigurations()
	{
		XmlNode root = ConfigXml.Load("TaskConfigurations");
		ConfigXml.ReadList(root, "GoldTask", TaskData.m_GoldTaskList);
		ConfigXml.ReadList(root, "SilverTask", TaskData.m_SilverTaskList);
		ConfigXml.ReadList(root, "BronzeTask", TaskData.m_BronzeTaskList);
		ConfigXml.ReadList(root, "TaskGift", TaskData.m_GrowTaskGiftList);
		// The null target makes the StonesShow attributes set static fields of TaskData directly.
		ConfigXml.Read(root.SelectSingleNode("StonesShow"), typeof(TaskData), null);
	}
}
