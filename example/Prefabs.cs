/*
 * Registers a builder with Host for each prefab path the game loads from Resources, taking the
 * names from the configuration files read through B. Reg passes only the first builder for a path,
 * so later duplicates, such as a skill effect reusing a fixed effect's name, are ignored. Builders
 * return fresh objects made with B: players, pets, goodies and enemies with their tags, effects by
 * type, backgrounds by group, skill intros and UI models. Scenes.Map also calls Sprite to place
 * sprites directly.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

// The prefabs under Resources, one per name the configuration uses, with the components the code expects.
static class Prefabs
{
	static readonly HashSet<string> done = new HashSet<string>();

	static void Reg(string path, System.Func<GameObject> build)
	{
		if (done.Add(path)) Host.RegisterPrefab(path, build);
	}

	public static void Register()
	{
		// Cleared so that each Register call, as made by every Boot, hands all paths to Host
		// again.
		done.Clear();
		foreach (XmlNode p in B.Config("GlobalConfigurations", "Player"))
			foreach (var attr in new[] { "PrefabName", "BigPrefabName" })
			{
				// Both the normal and the big prefab name get a player body; only the normal name
				// also gets a UI model and an intro.
				var name = B.Attr(p, attr);
				Reg("Prefabs/Players/" + name, () => Player(name));
				if (attr == "BigPrefabName") continue;
				Reg("UI_Prefabs/" + name, () => Model(name));
				// The intro name swaps the last character for H: "RoleA" gives "RoleH"; an empty
				// PrefabName makes Substring throw here.
				var intro = name.Substring(0, name.Length - 1) + "H";
				Reg("Prefabs/Players/" + intro, () => Intro(intro));
			}
		foreach (XmlNode p in B.Config("GlobalConfigurations", "Pet"))
		{
			var name = B.Attr(p, "PrefabName");
			// int.Parse throws when ID is missing, since Attr then returns an empty string; the
			// value is parsed now and captured, not when the builder runs.
			var id = int.Parse(B.Attr(p, "ID"));
			Reg("Prefabs/Pet/" + name, () => { var g = B.Go(name); g.tag = "Pet"; g.AddComponent<Pet>().ID = id; return g; });
			Reg("UI_Prefabs/" + name, () => Model(name));
		}
		foreach (XmlNode n in B.Config("GlobalConfigurations", "Goodie"))
			Reg("Prefabs/Goodies/" + B.Attr(n, "PrefabName"), () => Sprite(n, false));
		foreach (XmlNode n in B.Config("GlobalConfigurations", "Enemy"))
			Reg("Prefabs/Enemys/" + B.Attr(n, "PrefabName"), () => Sprite(n, true));

		foreach (var name in new[] { "ChangeEffect", "Skill_ChangeEffect", "SpriteChgEffect" })
			Reg("Prefabs/Effects/" + name, () => { var g = B.Go(name); g.AddComponent<ChangeEffect>(); B.Anim(g, name, 0.5f, "Finished", true); return g; });
		foreach (var name in new[] { "ShellEffect", "ShellEffect_B" }) Effect(name, "Shell");
		foreach (var name in new[] { "RunEffect", "RunEffect_B" }) Effect(name, "Run");
		foreach (var name in new[] { "MagnetEffect", "MagnetEffect_B" }) Effect(name, "Magnet");
		// Skill effects come after the fixed ones, so a skill naming ShellEffect keeps the Shell
		// builder above; empty names are skipped.
		foreach (XmlNode s in B.Config("GlobalConfigurations", "N_PlayerSkill"))
			foreach (var attr in new[] { "EffectPrefabName", "EffectBigPrefabName" })
				if (B.Attr(s, attr) != "") Effect(B.Attr(s, attr), B.Attr(s, "Type"));
		Reg("Prefabs/Effects/Snow", () => { var g = B.Go("Snow"); g.AddComponent<Tails>(); return g; });

		for (int i = 1; i <= 5; i++)
			for (int j = 0; j < 3; j++)
			{
				string name = "Background_Forest_0" + i + "_" + "abc"[j];
				// Copies of i and j, because closures capture the loop variables themselves and
				// would see their final values when the builders run; i=2, j=1 gives
				// Background_Forest_02_b with group 1 and id 1.
				int group = i - 1, id = j;
				Reg("Prefabs/Background/Background/" + name, () => { var g = B.Go(name); var bg = g.AddComponent<Bg>(); bg.BgGroupID = group; bg.BgID = id; return g; });
			}
		foreach (var name in B.Names("ShopConfigurations", "RoleGoods", "m_SkillIntroPreName"))
			Reg("UI_Prefabs/SkillIntro/" + name, () =>
			{
				var g = B.Go(name);
				B.Sprite(g, "Intro", name);
				B.Btn<SkillIntroButton>(g, "CloseIntroButton");
				return g;
			});
		Reg("Prefabs/UI/egg_lizi", () => B.Go("egg_lizi"));
		// A 20 by 20 trigger; ExampleGame looks for its clone by name to tell whether the quit
		// dialog is up.
		Reg("Prefabs/App/AppQuitCollider", () => { var g = B.Go("AppQuitCollider"); B.Box(g, 20, 20, true); return g; });
	}

	static GameObject Player(string name)
	{
		var g = B.Go(name);
		g.tag = "Player";
		g.layer = 12;
		g.AddComponent<Rigidbody>();
		B.Box(g, 1, 1, false).material = new PhysicMaterial();
		// The roll clip ends in RotationFinished; the idle clip sits next to it.
		B.Anim(g, name + "_roll", 0.5f, "RotationFinished").AddClip(name + "_idle", 1f);
		B.Go("SuperMan1", g);
		// PlayerBase is added last, once the collider, the animation and the SuperMan1 child
		// already exist.
		g.AddComponent<PlayerBase>();
		return g;
	}

	// The intro before a run: its clip plays by itself and ends in BeginPlayerAnim.FinishPlayAnim.
	static GameObject Intro(string name)
	{
		var g = B.Go(name);
		g.AddComponent<BeginPlayerAnim>();
		B.Anim(g, name, 2f, "FinishPlayAnim", true);
		return g;
	}

	static GameObject Model(string name)
	{
		var g = B.Go(name);
		B.Sprite(g, "Model", name);
		return g;
	}

	static void Effect(string name, string type)
	{
		Reg("Prefabs/Effects/" + name, () =>
		{
			var g = B.Go(name);
			// Only Shell effects get a 1.5 by 1.5 trigger; Big gets its tag but no component, and
			// any other type gets neither.
			if (type == "Shell") { g.AddComponent<Shell>(); B.Box(g, 1.5f, 1.5f, true); }
			if (type == "Run") g.AddComponent<Run>();
			if (type == "Magnet") g.AddComponent<Magnet>();
			if (type == "Shell" || type == "Run" || type == "Magnet" || type == "Big") g.tag = type;
			return g;
		});
	}

	// A goodie or an enemy: GameSprite (its config is looked up by ID), a trigger, "Body" and "Particles".
	public static GameObject Sprite(XmlNode config, bool enemy)
	{
		var name = B.Attr(config, "PrefabName");
		var g = B.Go(name);
		g.tag = enemy ? "Enemy" : "Goodie";
		var s = g.AddComponent<GameSprite>();
		s.ID = int.Parse(B.Attr(config, "ID"));
		s.ActorType = enemy ? "Enemy" : "Goodie";
		B.Box(g, 0.8f, 0.8f, true);
		B.Go("Body", g);
		// Particles starts inactive.
		B.Go("Particles", g, false);
		// Only enemies get a death clip, which ends in FinishDisplay.
		if (enemy) B.Anim(g, name + "_die", 0.5f, "FinishDisplay");
		return g;
	}
}
