using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using UnityEngine;

// Helpers that put object graphs together the way the editor did for the real scenes and prefabs.
static class B
{
	public static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (!active) g.SetActive(false);
		return g;
	}

	public static GameObject Go(string name, GameObject parent, float x, float y)
	{
		var g = Go(name, parent);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	public static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
	{
		return Go(name, parent, active).AddComponent<T>();
	}

	// A tk2d UI button: the class whose OnClick switches on the name, and the collider it is hit through.
	public static T Btn<T>(GameObject parent, string name) where T : Component
	{
		var g = Go(name, parent);
		g.AddComponent<BoxCollider>();
		return g.AddComponent<T>();
	}

	public static GameObject Btn(GameObject parent, string name)
	{
		var g = Go(name, parent);
		g.AddComponent<BoxCollider>();
		return g;
	}

	public static tk2dTextMesh Label(GameObject parent, string name, string text)
	{
		var l = Add<tk2dTextMesh>(parent, name);
		l.text = text;
		return l;
	}

	public static tk2dSprite Sprite(GameObject parent, string name, string sprite)
	{
		var s = Add<tk2dSprite>(parent, name);
		s.SetSprite(sprite);
		return s;
	}

	public static Animation Anim(GameObject g, string clip = null, float length = 1f, string end = null, bool auto = false)
	{
		var a = g.GetComponent<Animation>() ?? g.AddComponent<Animation>();
		if (clip != null) a.AddClip(clip, length, end);
		a.playAutomatically |= auto;
		return a;
	}

	public static BoxCollider Box(GameObject g, float w, float h, bool trigger)
	{
		var c = g.AddComponent<BoxCollider>();
		c.size = new Vector3(w, h, 1);
		c.isTrigger = trigger;
		return c;
	}

	static readonly Type[] fillable = { typeof(GameObject), typeof(Transform), typeof(tk2dTextMesh), typeof(tk2dSprite),
		typeof(tk2dClippedSprite), typeof(tk2dSlicedSprite), typeof(tk2dUIScrollableArea), typeof(tk2dUILayout),
		typeof(tk2dUILayoutContainer), typeof(BoxCollider) };

	// Fills every public field still null whose type is an object or a plain tk2d widget with a fresh child
	// named after the field (scroll areas get their content container).
	public static T Fill<T>(T c, params string[] skip) where T : Component
	{
		foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (Array.IndexOf(fillable, f.FieldType) < 0 || f.GetValue(c) != null || Array.IndexOf(skip, f.Name) >= 0) continue;
			var g = Go(f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name, c.gameObject);
			object v = f.FieldType == typeof(GameObject) ? g : f.FieldType == typeof(Transform) ? g.transform : (object)g.AddComponent(f.FieldType);
			f.SetValue(c, v);
			if (v is tk2dUIScrollableArea) Fill((tk2dUIScrollableArea)v);
		}
		return c;
	}

	public static T Make<T>(GameObject parent, string name, bool active = true) where T : Component
	{
		return Fill(Add<T>(parent, name, active));
	}

	public static List<T> List<T>(GameObject parent, string name, int n, Action<T, int> set = null) where T : Component
	{
		var l = new List<T>();
		for (int i = 0; i < n; i++)
		{
			var c = Add<T>(parent, name + (i + 1));
			if (set != null) set(c, i);
			l.Add(Fill(c));
		}
		return l;
	}

	// Data the scenes and prefabs are laid out for (the files the game's loaders read).
	public static XmlNodeList Config(string file, string node)
	{
		return ConfigXml.Load(file).SelectNodes(node);
	}

	public static string Attr(XmlNode n, string name)
	{
		var a = n.Attributes[name];
		return a == null ? "" : a.Value;
	}

	public static List<string> Names(string file, string node, string attr)
	{
		var l = new List<string>();
		foreach (XmlNode n in Config(file, node))
		{
			var v = Attr(n, attr);
			if (v != "" && v != "null" && !l.Contains(v)) l.Add(v);
		}
		return l;
	}
}

// The menu's animation event at the end of the loading time, on an object active on every visit (the overlay's
// own LoadingBoard._invoke stays with it): it calls ContinueLoginBoard._invoke, which starts the daily-login
// chain, or once the login is over loops the menu music.
class LoadingAnimationEvent : MonoBehaviour
{
	void _invoke()
	{
		var board = ContinueLoginManager.getInstance().m_Board;
		if (board != null)
			typeof(ContinueLoginBoard).GetMethod("_invoke", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(board, null);
	}
}
