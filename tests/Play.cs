using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as example/ does, with a fresh PlayerPrefs file, and plays typed commands.
public abstract class Play : IDisposable
{
    protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
    protected readonly StringWriter Out = new StringWriter();
    // What the game asked of devices and services (sounds, music, pay, url ...).
    protected readonly List<string> Heard = new List<string>();

    // No server: an address where nothing listens, whether or not a server runs on the default port.
    protected Play() { Host.Recorded += Heard.Add; Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1/"); }

    protected void Boot() { ExampleGame.Boot(Prefs); }

    // Starts with saved progress: a first launch, the change, saved, then the next launch.
    protected void Start(Action<PlayerData> set)
    {
        Boot(); Do("wait 3");
        set(Player); Player.SaveData(); Player.SaveHpTime();
        Boot(); Do("wait 3");
    }

    protected string Do(params string[] lines)
    {
        Out.GetStringBuilder().Clear();
        foreach (var line in lines) ExampleGame.Execute(line, Out);
        return Out.ToString();
    }

    // Removes the level's maps from the run, so that only what a test places reaches the player.
    protected static void ClearMaps()
    {
        foreach (var g in Host.SceneObjects) if (g.GetComponent<GameSprite>() != null || g.GetComponent<LoadMapData>() != null) UnityEngine.Object.Destroy(g);
    }

    // An enemy meets the player, as the level places them.
    protected void Enemy()
    {
        var cat = GameObject.FindGameObjectWithTag("Player");
        if (cat != null) UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Enemys/Enemy2001"), cat.transform.position, Quaternion.identity);
        Do("wait 0.5");
    }

    protected static PlayerData Player { get { return PlayerData.getInstance(); } }

    public void Dispose() { Host.Recorded -= Heard.Add; if (File.Exists(Prefs)) File.Delete(Prefs); }
}
