/*
 * Checks that progress written by SaveData on one launch is read back by LoadData on the next,
 * covering money, diamonds, best score, roles, items and the daily best score.
 */
using System.Collections.Generic;
using Xunit;

public class PlayerDataTests : Play
{
    [Fact]
    public void ProgressSavedIsReadBackOnTheNextLaunch()
    {
        Boot();
        Do("wait 1");
        var p = Player;
        p.m_Money = 1234; p.m_Diamonds = 56; p.m_HighestScores = 7890;
        p.m_HaveRoleList.Add(1010);
        p.m_ItemDic[3001] = 4;
        p.CheckEveryDayBestSroce(new BestScore(4321, 2026, 12, 18, "1009_icon", 0));
        p.SaveData();

        Boot();
        var q = Player;
        // A second Boot must give a new PlayerData instance, or the asserts below would only read
        // the values still held in memory.
        Assert.NotSame(p, q);
        q.LoadData();
        Assert.Equal(1234, q.m_Money);
        Assert.Equal(56, q.m_Diamonds);
        Assert.Equal(7890, q.m_HighestScores);
        Assert.Contains(1010, q.m_HaveRoleList);
        Assert.Contains(1009, q.m_HaveRoleList);
        Assert.Equal(4, q.m_ItemDic[3001]);
        Assert.Equal(4321, q.m_EveryDayBestScoreList[0].m_Score);
    }
}
