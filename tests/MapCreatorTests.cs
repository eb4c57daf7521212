/*
 * Runs the map-authoring scene and checks the XML it writes: six nodes, a TotalCount that matches,
 * and the first game map left byte for byte as it was.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class MapCreatorTests : Play
{
    [Fact]
    public void TheSweepWritesANodeForEverySpriteOfTheAuthoringScene()
    {
        var file = Application.streamingAssetsPath + "/MapData_00_01.xml";
        var first = Application.streamingAssetsPath + "/MapData_01_01.xml";
        var firstMap = File.ReadAllText(first);
        // The file is deleted first so the one read below can only come from this run; the sweep
        // has not saved after ten seconds but has by twenty-five.
        File.Delete(file);
        Boot();
        Assert.DoesNotContain("saved", Do("scene 4", "wait 10", "show"));
        Assert.Contains("ruler at (100.1, 0.0), saved " + file, Do("wait 15", "show"));
        var doc = new XmlDocument();
        doc.Load(file);
        var nodes = doc.SelectNodes("Configurations/MapNodes/MapNode");
        Assert.Equal(6, nodes.Count);
        Assert.Equal("6", doc.SelectSingleNode("Configurations/MapNodes/@TotalCount").Value);
        Assert.Equal("ID=1 Goodie 2101 3 0", Node(nodes[0]));
        Assert.Equal("ID=6 Enemy 2002 23 1", Node(nodes[5]));
        Assert.Equal(firstMap, File.ReadAllText(first));
    }

    /// <summary>
    /// Flattens a node's attributes into one string, e.g. "ID=1 Goodie 2101 3 0".
    /// </summary>
    static string Node(XmlNode n)
    {
        var a = n.Attributes;
        return "ID=" + a["ID"].Value + " " + a["ActorType"].Value + " " + a["ActorID"].Value + " " + a["ActorXPos"].Value + " " + a["ActorYPos"].Value;
    }
}
