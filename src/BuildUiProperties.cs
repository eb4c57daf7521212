/*
 * Singleton loader that rebuilds the UiProperties text dictionary from the Key and Value
 * attributes of each Text node in UiProperties.xml.
 */
using System.Xml;

public class BuildUiProperties
{
	private static BuildUiProperties m_Instance;

	private BuildUiProperties()
	{
	}

	public static BuildUiProperties getInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BuildUiProperties();
		}
		return m_Instance;
	}

	public void GetUiProperties()
	{
		UiProperties.UiPropertieDict.Clear();
		foreach (XmlNode node in ConfigXml.Load("UiProperties").SelectNodes("Text"))
		{
			// Dictionary.Add throws on a repeated key, so each Key may appear only once in the
			// file.
			UiProperties.UiPropertieDict.Add(node.Attributes["Key"].Value, node.Attributes["Value"].Value);
		}
	}
}
