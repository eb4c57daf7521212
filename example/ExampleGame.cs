/*
 * Drives the game from typed commands in place of a player's input. Boot resets the game
 * assembly's static fields, reruns their type initialisers, registers the scenes and prefabs and
 * loads scene 0. Execute splits each line into words and turns each command into Host calls or
 * SendMessage calls, with a Host.Step after the input. Click and the text command resolve names
 * through Find, and Receiver picks the object whose component declares the handler, so a bare
 * collider child still reaches its parent's script. Show prints the active hierarchy, using the
 * same messages table and Receiver test to mark buttons.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

// Does the Unity player's part: starts the game from scene 0 and takes typed input (used by the tests too).
public static class ExampleGame
{
	/// <summary>
	/// Printed for an unknown command, and at the start of an interactive session; NAME takes any
	/// form Find accepts.
	/// </summary>
	public const string Help = "commands: click NAME[#N] [MESSAGE] | tap | key Escape|Home | gui X Y | type NAME TEXT | offline on|off | background | scene N | wait SECONDS | show | quit";

	// The message a tk2d item sends to its target when the name alone does not pick it (OnClick otherwise).
	static readonly Dictionary<string, string> messages = new Dictionary<string, string>
	{
		{ "BuyItemButton", "OnBuy" }, { "SelectButton", "OnSeclect" }, { "SkillInfoButton", "ShowSkillIntro" },
		{ "GetTaskButton", "OnGetButton" }, { "SkipButton", "SkipTask" },
		{ "OKTipsButton", "OnOKClick" }, { "CancelTipsButton", "OnCancelClick" },
	};

	public static void Boot(string prefsPath)
	{
		Host.Reset(prefsPath);
		// A fresh process: the game's static fields as their initialisers leave them (Unity keeps statics across scenes).
		foreach (var t in typeof(GameManager).Assembly.GetTypes())
		{
			// Open generic types have no concrete static fields to set, so they are skipped.
			if (t.ContainsGenericParameters) continue;
			// Every static field that is neither const nor readonly first goes back to zero or
			// null, so values left by an earlier Boot in the same process do not carry over;
			// readonly fields are not touched here.
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// Then the static constructor, where the type has one, runs again through a one-call
			// dynamic method, because the runtime runs a type initializer only once on its own;
			// the true argument skips visibility checks so the private initializer can be called.
			if (t.TypeInitializer == null) continue;
			var rerun = new DynamicMethod("cctor", null, Type.EmptyTypes, typeof(ExampleGame).Module, true);
			var il = rerun.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			rerun.Invoke(null, null);
		}
		// Registration has to happen before the first LoadScene, which builds scene 0 through the
		// Boot builder that Scenes maps to index 0.
		Scenes.Register();
		Prefabs.Register();
		Host.LoadScene(0);
	}

	// Runs one command line; false when the user quits.
	public static bool Execute(string line, TextWriter output)
	{
		// Splits on blanks and drops empty entries, so "click  X" is the same as "click X"; a
		// blank line does nothing and keeps the loop running.
		var a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return true;
		// Only the command word ignores case; names, messages and on/off are matched exactly as
		// typed.
		switch (a[0].ToLowerInvariant())
		{
			case "quit": return false;
			case "show": Show(output); break;
			case "wait":
				float s;
				// Invariant culture, so "wait 0.5" parses the same under any system locale.
				if (a.Length > 1 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s)) Host.Run(s);
				else output.WriteLine("wait SECONDS");
				break;
			case "click":
				// The optional third word replaces the message Click would otherwise take from the
				// table or default to OnClick.
				if (a.Length > 1) Click(a[1], a.Length > 2 ? a[2] : null, output);
				else output.WriteLine("click NAME [MESSAGE]");
				break;
			case "tap":
				// Presses the run scene's UpButton: OnFingerDown and then OnFingerUp go to the
				// object itself, with a Host.Step after each, so press and release fall on
				// separate steps.
				var up = GameObject.Find("UpButton");
				if (up == null) { output.WriteLine("nothing to tap here"); break; }
				if (Blocked(output)) break;
				up.SendMessage("OnFingerDown", new FingerDownEvent { Selection = up });
				Host.Step();
				up.SendMessage("OnFingerUp", new FingerUpEvent { Selection = up });
				Host.Step();
				break;
			case "key":
				KeyCode k;
				// Enum.TryParse ignores case here, so "key escape" works, and any KeyCode name is
				// accepted, not only the two in the help text.
				if (a.Length > 1 && Enum.TryParse(a[1], true, out k)) { Host.PressKey(k); Host.Step(); }
				else output.WriteLine("key Escape|Home");
				break;
			case "gui":
				float x, y;
				if (a.Length > 2 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse(a[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) { Host.ClickGui(x, y); Host.Step(); }
				else output.WriteLine("gui X Y");
				break;
			case "type":
				// The text field is the first tk2dTextMesh on or under the named object.
				var field = a.Length > 1 ? Find(a[1]) : null;
				var mesh = field == null ? null : field.GetComponentsInChildren<tk2dTextMesh>().FirstOrDefault();
				if (mesh == null) { output.WriteLine("type NAME TEXT: no active text field " + (a.Length > 1 ? a[1] : "")); break; }
				// The text is cut from the trimmed line rather than rebuilt from the split words,
				// so inner spaces survive: for "type NameField Ann Lee", rest is "NameField Ann
				// Lee" and the mesh gets "Ann Lee"; with nothing after the name it gets an empty
				// string.
				var rest = line.Trim().Substring(4).TrimStart();
				mesh.text = rest.Length > a[1].Length ? rest.Substring(a[1].Length).Trim() : "";
				break;
			case "offline":
				// "offline off" restores a LAN connection; "offline on", any other word or no word
				// at all cuts the network.
				Host.Reachability = a.Length > 1 && a[1] == "off" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
				break;
			case "scene":
				int n;
				// Loads the scene by index directly through Application.LoadLevel, outside the
				// game's own flow, then steps once.
				if (a.Length > 1 && int.TryParse(a[1], out n)) { Application.LoadLevel(n); Host.Step(); }
				else output.WriteLine("scene N");
				break;
			case "background":
				// Sends the game to the background and back again, with one step in each state.
				Host.ApplicationPause(true);
				Host.Step();
				Host.ApplicationPause(false);
				Host.Step();
				break;
			default: output.WriteLine(Help); break;
		}
		return true;
	}

	// NAME, or PARENT/NAME, with #N for the N-th active one in scene order.
	static GameObject Find(string spec)
	{
		// index starts at 1 and falls back to 1 when there is no '#', the '#' is the first
		// character, or the text after it is not a number (a failed TryParse leaves 0).
		// "CloseButton#2" gives spec "CloseButton" and index 2.
		int index = 1, hash = spec.LastIndexOf('#');
		if (hash > 0 && int.TryParse(spec.Substring(hash + 1), out index)) spec = spec.Substring(0, hash);
		else index = 1;
		string parent = null;
		int slash = spec.LastIndexOf('/');
		// PARENT may match any ancestor, not only the direct parent; a '/' in the first position
		// stays part of the name, because only positions above 0 split.
		if (slash > 0) { parent = spec.Substring(0, slash); spec = spec.Substring(slash + 1); }
		// Each active object with the name counts index down, so #2 returns the second match in
		// Host.SceneObjects order; with fewer matches the result is null.
		foreach (var g in Host.SceneObjects)
			if (g.activeInHierarchy && g.name == spec && (parent == null || Ancestors(g).Any(t => t.name == parent)) && --index == 0) return g;
		return null;
	}

	static IEnumerable<Transform> Ancestors(GameObject g)
	{
		for (var t = g.transform.parent; t != null; t = t.parent) yield return t;
	}

	static bool Blocked(TextWriter output)
	{
		// The quit dialog comes up as a clone of the AppQuitCollider prefab; while it exists,
		// click and tap refuse, leaving gui as the way to answer it.
		if (GameObject.Find("AppQuitCollider(Clone)") == null) return false;
		output.WriteLine("the quit dialog covers the screen (use gui)");
		return true;
	}

	static void Click(string spec, string message, TextWriter output)
	{
		var g = Find(spec);
		if (g == null) { output.WriteLine("no active object " + spec); return; }
		if (Blocked(output)) return;
		// An object whose collider is disabled is reported instead of clicked; an object with no
		// collider at all can still be clicked.
		var col = g.GetComponent<Collider>();
		if (col != null && !col.enabled) { output.WriteLine(g.name + " is disabled"); return; }
		// Message order: the third word, else the table entry for the name, else OnClick.
		if (message == null && !messages.TryGetValue(g.name, out message)) message = "OnClick";
		var target = Receiver(g, message);
		if (target == null) { output.WriteLine("nothing on " + g.name + " receives " + message); return; }
		// SendMessage reaches only components on target itself, which is why Receiver returns the
		// object whose component declares the method.
		target.SendMessage(message);
		Host.Step();
	}

	static GameObject Receiver(GameObject g, string message)
	{
		// Walks from the object up to the root and, at each level, through every MonoBehaviour and
		// its base classes down to MonoBehaviour, looking for a parameterless method of that name,
		// of any visibility, declared at that level; the first hit returns the nearest such
		// object, otherwise null.
		for (var t = g.transform; t != null; t = t.parent)
			foreach (var c in t.GetComponents<MonoBehaviour>())
				for (var type = c.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
					if (type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null)
						return t.gameObject;
		return null;
	}

	// What the screen shows: the active boards and popups with their labels ("text"), sprites (<name>)
	// and buttons ([name], #N when the name is shared), then the run's state in scene 3.
	public static void Show(TextWriter o)
	{
		o.WriteLine("== " + Application.loadedLevelName + " (scene " + Application.loadedLevel + "), " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		var seen = new Dictionary<string, int>();
		var index = new Dictionary<GameObject, int>();
		// First pass numbers the active buttons of each name in scene order: index keeps each
		// button's own number and seen ends up holding each name's total, which Tokens uses to add
		// #N only when a name occurs more than once.
		foreach (var g in Host.SceneObjects)
			if (g.activeInHierarchy && IsButton(g)) index[g] = seen[g.name] = (seen.ContainsKey(g.name) ? seen[g.name] : 0) + 1;
		foreach (var g in Host.SceneObjects)
			if (g.transform.parent == null && g.activeInHierarchy && HasContent(g.transform)) Print(g.transform, 0, o, seen, index);
		if (Application.loadedLevel == 3) World(o);
		// In the map scene, once the ruler is past ZeroV3.x + MapLength, the file it saved is
		// printed in full.
		var map = First(typeof(MapCreator)) as MapCreator;
		if (map != null)
		{
			var f = Application.streamingAssetsPath + "/" + map.MapFileName + ".xml";
			o.WriteLine("ruler at " + Pos(map.gameObject) + (map.transform.position.x > map.ZeroV3.x + map.MapLength ? ", saved " + f + ":\n" + File.ReadAllText(f) : ""));
		}
		var quit = First(typeof(AppQuit)) as AppQuit;
		// Turns the dialog's rectangle into gui coordinates for its two buttons: with windowRect.x
		// 100, WinWidth 400 and BtnWidth 80, Yes lies at x 190 and No at x 410, both at y =
		// windowRect.y + WinHeight - BtnHeight/2 - 30.
		if (AppQuit.WinNow && quit != null)
		{
			Rect w = quit.windowRect;
			float y = w.y + quit.WinHeight - quit.BtnHeight / 2 - 30;
			o.WriteLine("quit dialog: gui " + (w.x + quit.WinWidth / 2 - quit.BtnWidth / 2 - 70) + " " + y + " = Yes, gui "
				+ (w.x + quit.WinWidth / 2 + 70 + quit.BtnWidth / 2) + " " + y + " = No");
		}
	}

	static void Print(Transform t, int indent, TextWriter o, Dictionary<string, int> seen, Dictionary<GameObject, int> index)
	{
		// A child whose own children show nothing is folded onto this line as Name="text",
		// Name<sprite> or its button token; children with deeper content get their own lines.
		var line = Tokens(t.gameObject, false, seen, index);
		var deeper = new List<Transform>();
		foreach (var c in Children(t))
		{
			if (!HasContent(c)) continue;
			if (Children(c).Any(HasContent)) deeper.Add(c);
			else line.AddRange(Tokens(c.gameObject, true, seen, index));
		}
		// An object with nothing of its own prints as a bare name only at the top level; deeper
		// down it is skipped and its children keep its indent. A panel holding Text and OKButton
		// thus prints as one line: Panel: Text="..." [OKButton].
		bool printed = line.Count > 0 || indent == 0;
		if (printed) o.WriteLine(new string(' ', indent * 2) + t.name + (line.Count > 0 ? ": " + string.Join(" ", line) : ""));
		foreach (var c in deeper) Print(c, printed ? indent + 1 : indent, o, seen, index);
	}

	static IEnumerable<Transform> Children(Transform t)
	{
		// Checks activeSelf only; since Print starts from objects active in the hierarchy, each
		// child passed on is active in the hierarchy too.
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) yield return t.GetChild(i);
	}

	static bool HasContent(Transform t)
	{
		// Passes null tables, so any button token is built without #N numbering; only whether
		// tokens exist matters here.
		return Tokens(t.gameObject, false, null, null).Count > 0 || Children(t).Any(HasContent);
	}

	static List<string> Tokens(GameObject g, bool named, Dictionary<string, int> seen, Dictionary<GameObject, int> index)
	{
		var l = new List<string>();
		string prefix = named ? g.name + "=" : "";
		var text = g.GetComponent<tk2dTextMesh>();
		// A label counts only when enabled, non-empty and not fully transparent; newlines become
		// spaces to keep one line per object.
		if (text != null && text.enabled && text.text != "" && text.color.a > 0) l.Add(prefix + "\"" + text.text.Replace("\n", " ") + "\"");
		var sprite = g.GetComponent<tk2dBaseSprite>();
		if (sprite != null && sprite.enabled && sprite.CurrentSprite.name != "" && sprite.color.a > 0)
		{
			var clip = sprite as tk2dClippedSprite;
			// Clipped sprites also show their clip width with two decimals, such as <loading_bar
			// 0.35>, which reveals how far a bar is filled.
			l.Add((named ? g.name : "") + "<" + sprite.CurrentSprite.name + (clip != null ? " " + clip.ClipRect.width.ToString("0.00", CultureInfo.InvariantCulture) : "") + ">");
		}
		var item = g.GetComponent<PreFightItem>();
		if (item != null && item.m_data != null)
			l.Add("price=" + (item.m_data.m_Money != 0 ? item.m_data.m_Money + " coins" : item.m_data.m_Diamond + " diamonds"));
		if (IsButton(g))
		{
			var name = g.name + (seen != null && seen[g.name] > 1 ? "#" + index[g] : "");
			// GetComponent<Collider> finds the BoxCollider that IsButton required.
			l.Add("[" + name + (g.GetComponent<Collider>().enabled ? "" : " (disabled)") + "]");
		}
		return l;
	}

	static bool IsButton(GameObject g)
	{
		// A button is any object with a BoxCollider whose name is in the messages table, or which
		// itself or an ancestor has a component declaring OnClick.
		return g.GetComponent<BoxCollider>() != null && (messages.ContainsKey(g.name) || Receiver(g, "OnClick") != null);
	}

	static void World(TextWriter o)
	{
		o.WriteLine("run: distance " + (int)GameData._OnceDistance + ", score " + GameData._OnceGameMark
			+ (GameData._GameStart ? ", running" : ", not started") + (GameData._GamePause ? ", paused" : "") + (GameData._GameLose ? ", lost" : ""));
		var intro = First(typeof(BeginPlayerAnim));
		if (intro != null) o.WriteLine("  intro " + intro.name + " playing");
		var player = GameObject.FindGameObjectWithTag("Player");
		// Without a player, px is -2, so only sprites at x of -2 or more count as ahead.
		float px = player == null ? -2 : player.transform.position.x;
		if (player != null) o.WriteLine("  player " + player.name + " at " + Pos(player));
		var pet = GameObject.FindGameObjectWithTag("Pet");
		if (pet != null) o.WriteLine("  pet " + pet.name + " at " + Pos(pet));
		int goodies = 0, enemies = 0;
		string next = null;
		float nextX = float.MaxValue;
		foreach (var g in Host.SceneObjects)
		{
			var s = g.GetComponent<GameSprite>();
			// Counts active GameSprite objects at or right of the player; any ActorType other than
			// Enemy counts as a goodie, and the smallest x names the next one.
			if (s == null || !g.activeInHierarchy || g.transform.position.x < px) continue;
			if (s.ActorType == "Enemy") enemies++; else goodies++;
			if (g.transform.position.x < nextX) { nextX = g.transform.position.x; next = g.name + " (" + s.ActorType + ") at " + Pos(g); }
		}
		o.WriteLine("  ahead: " + goodies + " goodies, " + enemies + " enemies" + (next != null ? "; next " + next : ""));
	}

	static Component First(Type type)
	{
		foreach (var g in Host.SceneObjects)
			if (g.activeInHierarchy && g.GetComponent(type) != null) return g.GetComponent(type);
		return null;
	}

	static string Pos(GameObject g)
	{
		var p = g.transform.position;
		return "(" + p.x.ToString("0.0", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.0", CultureInfo.InvariantCulture) + ")";
	}
}
