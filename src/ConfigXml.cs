/*
 * Reflection-based XML configuration reader. Load opens StreamingAssets/<name>.xml under
 * Application.dataPath and returns its Configurations root. ReadList builds one new T per matching
 * child node, and Read copies each attribute into the public field of the same name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

public class ConfigXml
{
	public static XmlNode Load(string fileName)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(Application.dataPath + "/StreamingAssets/" + fileName + ".xml");
		return xmlDoc.SelectSingleNode("Configurations");
	}

	public static void ReadList<T>(XmlNode parent, string nodeName, List<T> list) where T : new()
	{
		// Clearing first means the list holds exactly the nodes found; zero matches leave it
		// empty.
		list.Clear();
		foreach (XmlNode node in parent.SelectNodes(nodeName))
		{
			T obj = new T();
			Read(node, typeof(T), obj);
			list.Add(obj);
		}
	}

	//obj为null时写入type的静态字段
	public static void Read(XmlNode node, Type type, object obj)
	{
		foreach (XmlAttribute a in node.Attributes)
		{
			// Each attribute name must match a public field exactly; for an unknown name f is null
			// and the next access throws.
			FieldInfo f = type.GetField(a.Name);
			object v;
			// Comma text such as "1,2,3" becomes [1, 2, 3], and an empty item makes int.Parse
			// throw; enums are parsed by member name, and other fields are converted with the
			// invariant culture.
			if (f.FieldType == typeof(List<int>))
				v = new List<int>(Array.ConvertAll(a.Value.Split(','), int.Parse));
			else if (f.FieldType.IsEnum)
				v = Enum.Parse(f.FieldType, a.Value);
			else
				v = Convert.ChangeType(a.Value, f.FieldType, CultureInfo.InvariantCulture);
			f.SetValue(obj, v);
		}
	}
}
