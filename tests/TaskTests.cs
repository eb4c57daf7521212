/*
 * Checks claiming of the gold, silver and bronze grow tasks and how the task round advances.
 * Progress is set and saved on one launch and read on the next. Each claim button pays its reward,
 * and claiming all three moves m_GrowTaskIndex on, except on the last round, where the index stays
 * put.
 */
using Xunit;

public class TaskTests : Play
{
    [Fact]
    public void FinishedTasksAreClaimedAndAllThreeBringTheNextRound()
    {
        Boot();
        Do("wait 1");
        Player.m_GrowTaskIndex = 1;
        Player.m_GrowGoldTaskisState = Player.m_GrowSilverTaskState = Player.m_GrowBronzeTaskState = TASKSTATE.finish;
        Player.SaveData();

        Boot();
        var shown = Do("offline on", "wait 3", "show");
        Assert.Contains("TaskTipsLabel=\"Eat 20 monsters in one run.\"", shown);
        Assert.Contains("TaskTipsLabel=\"Run 500 m with a Magnet.\"", shown);
        Assert.Contains("TaskTipsLabel=\"Fly 500 m in one run.\"", shown);
        Assert.Contains("[GetTaskButton#3]", shown);
        Assert.DoesNotContain("SkipButton", shown);

        shown = Do("click GoldTask/GetTaskButton", "wait 1", "show");
        // Gold pays 15 diamonds, silver two of item 5109 and bronze 300 coins. The round stays at
        // 1 until the third claim.
        Assert.Contains("DiamondLabel=\"15\"", shown);
        Assert.Contains("Getted<getted>", shown);
        Assert.Equal(TASKSTATE.getted, Player.m_GrowGoldTaskisState);
        Assert.Equal(1, Player.m_GrowTaskIndex);

        Do("click SilverTask/GetTaskButton", "wait 1");
        Assert.Equal(2, Player.m_ItemDic[5109]);
        shown = Do("click BronzeTask/GetTaskButton", "wait 2", "show");
        Assert.Contains("MoneyLabel=\"300\"", shown);
        // The third claim moves to round 2, sets the tasks back to wait and saves the index to
        // PlayerPrefs.
        Assert.Equal(2, Player.m_GrowTaskIndex);
        Assert.Equal(TASKSTATE.wait, Player.m_GrowBronzeTaskState);
        Assert.Contains("TaskTipsLabel=\"Run 800 m with Blaze.\"", shown);
        Assert.Contains("TaskTipsLabel=\"Eat 20 stars while big.\"", shown);
        Assert.Contains("TaskTipsLabel=\"Fly 100 m without scoring.\"", shown);
        Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("m_GrowTaskIndex"));
        Assert.DoesNotContain("GetTaskButton", shown);
    }

    [Fact]
    public void ClaimingTheLastRoundKeepsItForTheNextLaunch()
    {
        Start(p =>
        {
            // The last round's index is the gold task list's count minus one.
            p.m_GrowTaskIndex = TaskData.m_GoldTaskList.Count - 1;
            p.m_GrowGoldTaskisState = p.m_GrowSilverTaskState = p.m_GrowBronzeTaskState = TASKSTATE.finish;
        });
        Do("click GoldTask/GetTaskButton", "wait 1", "click SilverTask/GetTaskButton", "wait 1", "click BronzeTask/GetTaskButton", "wait 2");
        // After all three claims the index stays on the last round, so the next launch shows those
        // tasks as claimed.
        Assert.Equal(TaskData.m_GoldTaskList.Count - 1, UnityEngine.PlayerPrefs.GetInt("m_GrowTaskIndex"));
        Boot();
        Assert.Contains("Getted<getted> RewardItemSpr<coin> RewardNumLabel=\"X500\"", Do("wait 3", "show"));
    }
}
