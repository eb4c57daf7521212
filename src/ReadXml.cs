/*
 * Loads UI properties, global configurations and game configurations in Awake, in that order.
 */
using UnityEngine;
using System.Xml.XPath;

public class ReadXml : MonoBehaviour 
{
	void Awake()
	{
			BuildUiProperties.getInstance().GetUiProperties();
			BuildGlobalConfigurations.getInstance().GetGlobelConfigurations();
			BuildGameConfigurations.getInstance().GetGameConfigurations();
	 }

	void Start()
	{
	}

	void Update()
	{
	}
}
