/*
 * Drives single runs from the menu through the begin button and checks distance, map placement,
 * speed, jumping, scoring and power-ups. StartBare clears the level's maps so that only what Put
 * places meets the player. Put places a prefab next to the player object and waits one short step
 * for the contact. GameData statics and scene objects found by name show when effects start and
 * end over game time.
 */
using System.Linq;
using System.Xml;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
    // From the menu through the pre-fight board and the intro to the begin button.
    string ToBeginButton() { return Do("wait 3", "click BeginGame", "wait 1", "click GoFight", "wait 6", "show"); }

    // Starts the run with the level's maps cleared.
    void StartBare()
    {
        ToBeginButton();
        Do("click BeginButton", "wait 1");
        ClearMaps();
        Do("wait 0.1");
    }

    /// <summary>
    /// Looked up on each access, so it follows a replaced player object such as the big and normal
    /// forms.
    /// </summary>
    static GameObject Cat { get { return GameObject.FindGameObjectWithTag("Player"); } }
    static int Mark { get { return GameData._OnceGameMark; } }

    // Places a goodie or enemy dx ahead of the player, as the level places them, and lets it meet the player.
    void Put(string prefab, float dx = 0)
    {
        // The name picks the folder, e.g. Enemy2001 loads Prefabs/Enemys/Enemy2001 and Goodie2101
        // loads Prefabs/Goodies/Goodie2101.
        var path = (prefab.StartsWith("Enemy") ? "Prefabs/Enemys/" : "Prefabs/Goodies/") + prefab;
        Object.Instantiate(Resources.Load(path), Cat.transform.position + new Vector3(dx, 0, 0), Quaternion.identity);
        // Waits 0.06 s so the contact happens before the caller checks the score or flags.
        Do("wait 0.06");
    }

    [Fact]
    public void BeginButtonStartsTheRunAndTheDistanceGrows()
    {
        Boot();
        var s = ToBeginButton() + Do("tap", "show");
        Assert.Contains("BeginButton: [BeginButton]", s);
        // Before the button is clicked, the run has not started and the player stays at (-2, 0)
        // even after a tap.
        Assert.Contains("not started", s);
        Assert.Contains("at (-2.0, 0.0)", s);
        s = Do("click BeginButton", "tap", "wait 1", "show");
        Assert.Contains("running", s);
        Assert.DoesNotContain("[BeginButton]", s);
        Assert.Contains("[SkillButton]", s);
        int d = (int)GameData._OnceDistance;
        Assert.True(d > 10);
        // The distance label shows the whole-number distance.
        Assert.Contains("DistanceLabel=\"" + d + "\"", s);
        Do("wait 1");
        Assert.True(GameData._OnceDistance > d + 10);
    }

    [Fact]
    public void MapsOfTheLevelWavesArePlacedOnceTheRunBegins()
    {
        Boot();
        ToBeginButton();
        // No maps are placed before the run begins, even after 30 s, and the player stays alive.
        Assert.Contains("ahead: 0 goodies, 0 enemies", Do("wait 30", "show"));
        Assert.False(PlayerBase.F_Die);
        Do("click BeginButton", "wait 0.02");
        var doc = new XmlDocument();
        doc.Load(Application.streamingAssetsPath + "/MapData_01_01.xml");
        var nodes = doc.SelectNodes("Configurations/MapNodes/MapNode");
        var sprites = Host.SceneObjects.Where(g => g.GetComponent<GameSprite>() != null).ToList();
        float start = sprites.Min(g => g.transform.position.x);
        // Each sprite becomes "ID x y", with x measured from the leftmost sprite and rounded, e.g.
        // 12.4 to its right at y 3 gives "ID 12 3", matching the XML attributes.
        var placed = sprites.Select(g => g.GetComponent<GameSprite>().ID + " " + System.Math.Round(g.transform.position.x - start) + " " + System.Math.Round(g.transform.position.y)).ToList();
        // Equal counts together with each node being found mean every map node is placed.
        Assert.Equal(nodes.Count, placed.Count);
        foreach (XmlElement n in nodes)
            Assert.Contains(n.GetAttribute("ActorID") + " " + n.GetAttribute("ActorXPos") + " " + n.GetAttribute("ActorYPos"), placed);
        // The easy wave does not loop: after its two maps, the next wave's maps come before its meters.
        Do("wait 26");
        Assert.True(GameData._OnceDistance < 600);
        Assert.NotNull(GameObject.Find("Enemy2003(Clone)"));
        // A wave whose meters the run has reached comes next.
        GameData._OnceDistance = 1200;
        Do("wait 12");
        Assert.NotNull(GameObject.Find("Enemy2004(Clone)"));
    }

    [Fact]
    public void SpeedRisesAndMilestoneShowsAtTheConfiguredMeters()
    {
        Boot();
        StartBare();
        // The base speed is 0.3. Crossing 500 m from 495 raises it to 0.36 and shows the 500 m
        // sign.
        Assert.Equal(0.3f, GameData._NowSpeed, 3);
        GameData._OnceDistance = 495;
        var s = Do("wait 0.5", "show");
        Assert.Equal(0.36f, GameData._NowSpeed, 3);
        Assert.Contains("Speed up!", s);
        Assert.Contains("DistanceSign: FixDistanceLabel=\"500\"", s);
        // The speed-up notice is gone 1.5 s later.
        Assert.DoesNotContain("Speed up!", Do("wait 1.5", "show"));
    }

    [Fact]
    public void TapLiftsThePlayerAndGravityBringsItBack()
    {
        Boot();
        StartBare();
        Do("wait 1");
        var up = GameObject.Find("UpButton").GetComponent<up>();
        float y = Cat.transform.position.y;
        Do("tap");
        // A tap gives upward velocity and sets gravity to -60 while airborne. Back on the ground,
        // gravity returns to -15.
        Assert.True(Cat.rigidbody.velocity.y > 0);
        Assert.True(Cat.transform.position.y > y);
        Assert.False(up.ground);
        Assert.Equal(-60, Physics.gravity.y);
        Do("wait 0.5");
        Assert.True(up.ground);
        Assert.Equal(-15, Physics.gravity.y);
    }

    [Fact]
    public void StarsAndSugarScoreWithRoleAndPetBonuses()
    {
        // Role 1011 and pet 4001 are owned and selected before the run so that their bonuses
        // apply.
        Start(p => { p.m_HaveRoleList.Add(1011); p.m_CurrentSelectRoleID = 1011; p.m_HavePetList.Add(4001); p.m_CurrentSelectPetID = 4001; });
        StartBare();
        int m = Mark;
        Put("Goodie2101");
        // With this role and pet, the star adds 13 and the sugar adds 25 more, 38 in all.
        Assert.Equal(m + 13, Mark);
        Put("Goodie2102");
        Assert.Equal(m + 38, Mark);
        Assert.Contains("SouceLabel=\"" + Mark + "\"", Do("show"));
    }

    [Fact]
    public void BigOrShieldedPlayerEatsSmallerEnemiesOtherwiseTheyKill()
    {
        Boot();
        StartBare();
        Put("Goodie2103");
        var s = Do("wait 0.1", "show");
        // Goodie2103 switches the player to its B form with a timer bar, and an enemy met then
        // adds 30.
        Assert.Contains("player Cat1009_B(Clone)", s);
        Assert.Contains("BigTimeBar: IconHead<Goodie2103>", s);
        int m = Mark;
        Put("Enemy2001");
        Assert.Equal(m + 30, Mark);
        Assert.Contains("FlyLabel=\"+30\"", Do("show"));
        // After 5 s the N form is back and the bar is gone.
        s = Do("wait 5", "show");
        Assert.Contains("player Cat1009_N(Clone)", s);
        Assert.DoesNotContain("BigTimeBar", s);
        Put("Goodie2106");
        Do("wait 0.1");
        Assert.NotNull(GameObject.Find("ShellEffect(Clone)"));
        m = Mark;
        // The enemy is placed 1 ahead and given 0.3 s. The shell takes it for 30 points and is
        // then removed.
        Put("Enemy2001", 1);
        Do("wait 0.3");
        Assert.Equal(m + 30, Mark);
        Assert.Null(GameObject.Find("ShellEffect(Clone)"));
        Assert.False(PlayerBase.F_Die);
        // With neither the big form nor the shell, the next enemy kills.
        Put("Enemy2001");
        Assert.True(PlayerBase.F_Die);
        Assert.Contains("lost", Do("wait 3", "show"));
    }

    [Fact]
    public void SprintMagnetGoldAndBadTakeEffectAndEnd()
    {
        Boot();
        StartBare();
        Put("Goodie2104");
        // Goodie2104 raises the speed from 0.3 to 0.6 while sprinting, and an enemy met is eaten
        // for 30.
        Assert.True(GameData._Running);
        Assert.Equal(0.6f, GameData._NowSpeed, 3);
        Assert.Contains("IconHead<Goodie2104>", Do("show"));
        int m = Mark;
        Put("Enemy2001");
        Assert.Equal(m + 30, Mark);
        Assert.False(PlayerBase.F_Die);
        Do("wait 5.5");
        // The sprint ends within 5.5 s and the speed falls back to 0.3.
        Assert.False(GameData._Running);
        Assert.Equal(0.3f, GameData._NowSpeed, 3);
        Do("wait 5");

        Put("Goodie2105");
        Put("Goodie2107");
        Assert.True(GameData._Magnet && GameData._Gold);
        // With gold on, an Enemy2001 placed 3 ahead leaves a Goodie2109 object in the scene.
        Put("Enemy2001", 3);
        Assert.NotNull(GameObject.Find("Goodie2109(Clone)"));
        m = Mark;
        Put("Goodie2101", 3);
        Do("wait 0.5");
        // Within 0.5 s the score rises by 40, counted as 30 + 10 for the two objects placed 3
        // ahead.
        Assert.Equal(m + 30 + 10, Mark);
        Do("wait 6");
        Assert.False(GameData._Magnet || GameData._Gold);
        Assert.Null(GameObject.Find("MagnetEffect(Clone)"));
        Assert.DoesNotContain("ItemTimeBar", Do("show"));

        Put("Goodie2108");
        // While _Bad is set, a star placed next to the player shows up as an Enemy2001, which is
        // destroyed right after it is found.
        Assert.True(GameData._Bad);
        Put("Goodie2101", 3);
        var turned = GameObject.Find("Enemy2001(Clone)");
        Assert.NotNull(turned);
        Object.Destroy(turned);
        Do("wait 5");
        Assert.False(GameData._Bad);
    }

    [Fact]
    public void RoleSkillRunsCoolsDownAndComesBack()
    {
        Boot();
        StartBare();
        // Clicking the skill starts a magnet and disables the button.
        Assert.Contains("[SkillButton (disabled)]", Do("click SkillButton", "wait 0.1", "show"));
        Assert.NotNull(GameObject.Find("MagnetEffect(Clone)"));
        int m = Mark;
        Put("Goodie2101", 3);
        Do("wait 0.5");
        // A star 3 ahead is counted for 10 while the magnet is on.
        Assert.Equal(m + 10, Mark);
        Do("wait 5.5");
        Assert.False(GameData._N_Magnet);
        Assert.Null(GameObject.Find("MagnetEffect(Clone)"));
        // The button is still disabled 14 s later and is back 2 s after that.
        Assert.Contains("[SkillButton (disabled)]", Do("wait 14", "show"));
        Assert.Contains("[SkillButton]", Do("wait 2", "show"));
        Do("click SkillButton", "wait 0.1");
        Assert.True(GameData._N_Magnet);
    }
}
