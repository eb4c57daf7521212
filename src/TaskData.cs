/*
 * Decides whether the three current grow tasks are met by the statistics of the latest run in
 * GameData, PlayerData and PreFightManager. Two checkers map each TASKTYPE to a condition on a
 * task's value1 (an item, role, pet or special id, or 0/-1 for "any") and value2 (a threshold).
 * The AtBalance checker also handles SCO_DIS_RATIO and LASTSCO, which need the final total score
 * from Loop. The public methods test each task still in the wait state, mark it finished, bump the
 * finished count and save. m_CurrentTaskList needs at least three entries, indexed to match the
 * gold, silver and bronze state fields.
 */
using System.Collections.Generic;

/// <summary>
/// SCO_DIS_RATIO and LASTSCO are handled only by _CheckGrowTaskisFinishAtBalance; the other checker
/// returns false for them.
/// </summary>
public enum TASKTYPE
{
    FLYDIS,
    SCORE,
    ZERO_FLY_SCO,
    ACCDIS,
    EAT_NORMAL_STAR,
    EAT_NORMAL_ENEMY,
    EAT_BIG_STAR,
    EAT_SMALL_STAR,
    EAT_ROLL_ENEMY,
    EATSTAR_ONLYSMALL,
    EATSTAR_ONLYBIG,
    USEITEM_DOSTH_DIS,
    USEROLE_DOSTH_DIS,
    USEPET_DOSTH_DIS,
    SCO_DIS_RATIO,
    LASTSCO,
    RANDOM_ITEM,
    RANDOM_PET,
}

public enum TASKLEVEL
{
    GOLD,
    SILVER,
    BRONZE,
}

public class TaskData
{
    public static List<GrowTaskData> m_GoldTaskList = new List<GrowTaskData>();
    public static List<GrowTaskData> m_SilverTaskList = new List<GrowTaskData>();
    public static List<GrowTaskData> m_BronzeTaskList = new List<GrowTaskData>();
    /// <summary>
    /// Only indices 0, 1 and 2 are read, paired with the gold, silver and bronze task states; fewer
    /// than three entries makes the check methods throw.
    /// </summary>
    public static List<GrowTaskData> m_CurrentTaskList = new List<GrowTaskData>();
    public static List<int> m_MileStonesShowList = new List<int>();
    public static List<int> m_SroceStonesShowList = new List<int>();
    public static List<GrowTaskGiftData> m_GrowTaskGiftList = new List<GrowTaskGiftData>();
    /// <summary>
    /// Returns true when task g is met by the current run's counters. Any type without a case here,
    /// SCO_DIS_RATIO and LASTSCO among them, leaves rst false.
    /// </summary>
    private static bool _CheckGrowTaskisFinish(GrowTaskData g)
    {
        bool rst = false;
        switch (g.TaskType)
        {
            case TASKTYPE.FLYDIS:
                {
                    // Thresholds are inclusive: distance 500 meets value2 500.
                    if (GameData._OnceDistance >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.SCORE:
                {
                    if (GameData._OnceGameMark >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.ZERO_FLY_SCO:
                {
                    if (GameData._ZeroMarkDistance >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.ACCDIS:
                {
                    // Lifetime distance plus this run's distance truncated to int; for example
                    // 1200 + 350.7 gives 1550, which meets a value2 of 1500.
                    int _TotalDis = PlayerData.getInstance().m_TotalDistance + (int)GameData._OnceDistance;
                    if (_TotalDis >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EAT_NORMAL_STAR:
                {
                    // value1 0 means the plain star counter; any other value1 is an id looked up
                    // in _EatSpecialToolsCount.
                    if (g.value1 == 0)
                    {
                        if (GameData._NormalEatStars >= g.value2)
                        {
                            rst = true;
                        }
                    }
                    else
                    {
                        // An id that was never counted has no key, so the task stays unmet rather
                        // than throwing.
                        if (GameData._EatSpecialToolsCount.ContainsKey(g.value1))
                        {
                            if (GameData._EatSpecialToolsCount[g.value1] >= g.value2)
                            {
                                rst = true;
                            }
                        }
                    }
                }
                break;
            case TASKTYPE.EAT_NORMAL_ENEMY:
                {
                    // value1 -1 means enemies of every kind; any other value is an id in
                    // _EatSpecialEnemysCount.
                    if (g.value1 == -1)
                    {
                        if (GameData._OnceEatAllEnemysCount >= g.value2)
                        {
                            UnityEngine.Debug.Log("Suc Task!");
                            UnityEngine.Debug.Log("Suc Task!");
                            UnityEngine.Debug.Log("Suc Task!");
                            UnityEngine.Debug.Log("Suc Task!");
                            UnityEngine.Debug.Log("Suc Task!");
                            rst = true;
                        }
                    }
                    else
                    {
                        if (GameData._EatSpecialEnemysCount.ContainsKey(g.value1))
                        {
                            if (GameData._EatSpecialEnemysCount[g.value1] >= g.value2)
                            {
                                rst = true;
                            }
                        }
                    }
                }
                break;
            case TASKTYPE.EAT_BIG_STAR:
                {
                    if (GameData._BigEatStars >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EAT_SMALL_STAR:
                {
                    // Reads the same _NormalEatStars counter as EAT_NORMAL_STAR with value1 0.
                    if (GameData._NormalEatStars >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EAT_ROLL_ENEMY:
                {
                    if (GameData._BigRotationEatAllEnemysCount >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EATSTAR_ONLYSMALL:
                {
                    if (GameData._NormalOnlyEatStars >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EATSTAR_ONLYBIG:
                {
                    if (GameData._BigOnlyEatStars >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.USEITEM_DOSTH_DIS:
                {
                    // Met when any item chosen for this run has id value1 and the distance reaches
                    // value2; extra matches only set rst true again.
                    foreach (UseItemData u in PreFightManager.getInstance().m_DestUseItemList)
                    {
                        if (u.m_ID == g.value1)
                        {
                            if (GameData._OnceDistance >= g.value2)
                            {
                                rst = true;
                            }
                        }
                    }
                }
                break;
            case TASKTYPE.USEROLE_DOSTH_DIS:
                {
                    // Requires the role used in this run to equal value1 as well as the distance
                    // threshold.
                    if (PreFightManager.getInstance().m_CurrentGameUseRoleID == g.value1)
                    {
                        if (GameData._OnceDistance >= g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;
            case TASKTYPE.USEPET_DOSTH_DIS:
                {
                    if (PreFightManager.getInstance().m_CurrentGameUsePetID == g.value1)
                    {
                        if (GameData._OnceDistance >= g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;
            case TASKTYPE.RANDOM_ITEM:
                {
                    // The flag alone picks the task's condition; value1 is not consulted here.
                    if (PreFightManager.getInstance().m_HaveRandomItem)
                    {
                        if (GameData._OnceDistance >= g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;
            case TASKTYPE.RANDOM_PET:
                {
                    if (PreFightManager.getInstance().m_HaveRandomPet)
                    {
                        if (GameData._OnceDistance >= g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;

        }

        return rst;
    }
    /// <summary>
    /// Same rules as _CheckGrowTaskisFinish, plus two cases that need the final total from
    /// Loop.CalculateGameTotalMark; CheckCurrentGrowTaskisFinishAtBalance calls it.
    /// </summary>
    private static bool _CheckGrowTaskisFinishAtBalance(GrowTaskData g)
    {
        bool rst = false;
        switch (g.TaskType)
        {
            case TASKTYPE.FLYDIS:
                {
                    if (GameData._OnceDistance >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.SCORE:
                {
                    if (GameData._OnceGameMark >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.ZERO_FLY_SCO:
                {
                    if (GameData._ZeroMarkDistance >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.SCO_DIS_RATIO:
                {
                    var _GameMark = Loop.CalculateGameTotalMark();
                    // Score per unit of distance: a score of 5000 over a distance of 250 gives 20,
                    // which meets any value2 up to 20.
                    float ratio = _GameMark / GameData._OnceDistance;
                    if (ratio >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.LASTSCO:
                {
                    var _GameMark = Loop.CalculateGameTotalMark();
                    // Takes the last character of the score's decimal text, so 1237 gives 7.
                    char[] _MarkChar = _GameMark.ToString().ToCharArray();
                    string _LastStr = _MarkChar[_MarkChar.Length - 1].ToString();
                    int _LastMark = int.Parse(_LastStr);
                    // value1 0 demands a last digit strictly above value2 (7 > 5 passes); any
                    // other value1 demands one strictly below it.
                    if (g.value1 == 0)
                    {
                        if (_LastMark > g.value2)
                        {
                            rst = true;
                        }
                    }
                    else
                    {
                        if (_LastMark < g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;
            case TASKTYPE.ACCDIS:
                {
                    // Same cumulative rule as the per-run checker: stored total plus this run's
                    // truncated distance.
                    int _TotalDis = PlayerData.getInstance().m_TotalDistance + (int)GameData._OnceDistance;
                    if (_TotalDis >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EAT_NORMAL_STAR:
                {
                    // 0 selects the plain star count; other values select a special id, and an
                    // absent key means not met.
                    if (g.value1 == 0)
                    {
                        if (GameData._NormalEatStars >= g.value2)
                        {
                            rst = true;
                        }
                    }
                    else
                    {
                        if (GameData._EatSpecialToolsCount.ContainsKey(g.value1))
                        {
                            if (GameData._EatSpecialToolsCount[g.value1] >= g.value2)
                            {
                                rst = true;
                            }
                        }
                    }
                }
                break;
            case TASKTYPE.EAT_NORMAL_ENEMY:
                {
                    // -1 selects the all-enemy counter, other values an id in
                    // _EatSpecialEnemysCount.
                    if (g.value1 == -1)
                    {
                        if (GameData._OnceEatAllEnemysCount >= g.value2)
                        {
                            UnityEngine.Debug.Log("Suc Task!");
                            UnityEngine.Debug.Log("Suc Task!");
                            UnityEngine.Debug.Log("Suc Task!");
                            UnityEngine.Debug.Log("Suc Task!");
                            UnityEngine.Debug.Log("Suc Task!");
                            rst = true;
                        }
                    }
                    else
                    {
                        if (GameData._EatSpecialEnemysCount.ContainsKey(g.value1))
                        {
                            if (GameData._EatSpecialEnemysCount[g.value1] >= g.value2)
                            {
                                rst = true;
                            }
                        }
                    }
                }
                break;
            case TASKTYPE.EAT_BIG_STAR:
                {
                    if (GameData._BigEatStars >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EAT_SMALL_STAR:
                {
                    if (GameData._NormalEatStars >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EAT_ROLL_ENEMY:
                {
                    if (GameData._BigRotationEatAllEnemysCount >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EATSTAR_ONLYSMALL:
                {
                    if (GameData._NormalOnlyEatStars >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.EATSTAR_ONLYBIG:
                {
                    if (GameData._BigOnlyEatStars >= g.value2)
                    {
                        rst = true;
                    }
                }
                break;
            case TASKTYPE.USEITEM_DOSTH_DIS:
                {
                    // Any chosen item whose id equals value1 qualifies, provided the distance
                    // threshold is reached.
                    foreach (UseItemData u in PreFightManager.getInstance().m_DestUseItemList)
                    {
                        if (u.m_ID == g.value1)
                        {
                            if (GameData._OnceDistance >= g.value2)
                            {
                                rst = true;
                            }
                        }
                    }
                }
                break;
            case TASKTYPE.USEROLE_DOSTH_DIS:
                {
                    if (PreFightManager.getInstance().m_CurrentGameUseRoleID == g.value1)
                    {
                        if (GameData._OnceDistance >= g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;
            case TASKTYPE.USEPET_DOSTH_DIS:
                {
                    // Pet id must match value1 before the distance threshold is considered.
                    if (PreFightManager.getInstance().m_CurrentGameUsePetID == g.value1)
                    {
                        if (GameData._OnceDistance >= g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;
            case TASKTYPE.RANDOM_ITEM:
                {
                    if (PreFightManager.getInstance().m_HaveRandomItem)
                    {
                        if (GameData._OnceDistance >= g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;
            case TASKTYPE.RANDOM_PET:
                {
                    // Depends on the random-pet flag set for this run, then on distance alone.
                    if (PreFightManager.getInstance().m_HaveRandomPet)
                    {
                        if (GameData._OnceDistance >= g.value2)
                        {
                            rst = true;
                        }
                    }
                }
                break;

        }

        return rst;
    }
    /// <summary>
    /// Checks each task slot independently; the wait guard keeps a finished task from being counted
    /// twice. Each completion saves right away, so one call can save up to three times.
    /// </summary>
    public static void CheckCurrentGrowTaskisFinish()
    {
        if (PlayerData.getInstance().m_GrowGoldTaskisState == TASKSTATE.wait)
        {
            // Index 0 pairs with the gold state, 1 with silver and 2 with bronze.
            if (_CheckGrowTaskisFinish(m_CurrentTaskList[0]))
            {
                PlayerData.getInstance().m_GrowGoldTaskisState = TASKSTATE.finish;
                // One increment per task that moves from wait to finish.
                PlayerData.getInstance().m_FinishTaskNum += 1;
                PlayerData.getInstance().SaveTask();
            }
        }

        if (PlayerData.getInstance().m_GrowSilverTaskState == TASKSTATE.wait)
        {
            if (_CheckGrowTaskisFinish(m_CurrentTaskList[1]))
            {
                PlayerData.getInstance().m_GrowSilverTaskState = TASKSTATE.finish;
                PlayerData.getInstance().m_FinishTaskNum += 1;
                PlayerData.getInstance().SaveTask();
            }
        }

        if (PlayerData.getInstance().m_GrowBronzeTaskState == TASKSTATE.wait)
        {
            if (_CheckGrowTaskisFinish(m_CurrentTaskList[2]))
            {
                PlayerData.getInstance().m_GrowBronzeTaskState = TASKSTATE.finish;
                PlayerData.getInstance().m_FinishTaskNum += 1;
                PlayerData.getInstance().SaveTask();
            }
        }


    }

    /// <summary>
    /// Same flow as CheckCurrentGrowTaskisFinish, but with the AtBalance checker, so ratio and
    /// last-digit tasks can complete only through this method.
    /// </summary>
    public static void CheckCurrentGrowTaskisFinishAtBalance()
    {
        if (PlayerData.getInstance().m_GrowGoldTaskisState == TASKSTATE.wait)
        {
            // Gold slot; it is skipped once its state is no longer wait.
            if (_CheckGrowTaskisFinishAtBalance(m_CurrentTaskList[0]))
            {
                PlayerData.getInstance().m_GrowGoldTaskisState = TASKSTATE.finish;
                PlayerData.getInstance().m_FinishTaskNum += 1;
                PlayerData.getInstance().SaveTask();
            }
        }

        if (PlayerData.getInstance().m_GrowSilverTaskState == TASKSTATE.wait)
        {
            if (_CheckGrowTaskisFinishAtBalance(m_CurrentTaskList[1]))
            {
                PlayerData.getInstance().m_GrowSilverTaskState = TASKSTATE.finish;
                PlayerData.getInstance().m_FinishTaskNum += 1;
                PlayerData.getInstance().SaveTask();
            }
        }

        if (PlayerData.getInstance().m_GrowBronzeTaskState == TASKSTATE.wait)
        {
            // Bronze slot, checked last; the three slots do not affect one another.
            if (_CheckGrowTaskisFinishAtBalance(m_CurrentTaskList[2]))
            {
                PlayerData.getInstance().m_GrowBronzeTaskState = TASKSTATE.finish;
                PlayerData.getInstance().m_FinishTaskNum += 1;
                PlayerData.getInstance().SaveTask();
            }
        }
    }
}

/// <summary>
/// Field holder for a gift tied to a count of finished tasks; it has no behaviour.
/// </summary>
public class GrowTaskGiftData
{
    public int m_TaskGiftID;
    public int m_TaskNum;
    public int m_RewardDiamonds;
    public string m_GiftTipsKey = string.Empty;

}

/// <summary>
/// One task definition; the checkers read only TaskType, value1 and value2.
/// </summary>
public class GrowTaskData
{
    public int TaskID;
    public int TaskRewardID;
    public int TaskRewardNum;
    public int CrossTaskNeedDiamonds;
    public string TaskTipsKey = string.Empty;
    public string TaskRewardNameKey = string.Empty;
    public string TaskRewardIconName = string.Empty;
    public TASKLEVEL TaskLevel;
    public TASKTYPE TaskType = TASKTYPE.FLYDIS;
    /// <summary>
    /// Selector whose meaning depends on TaskType: an id, 0 or -1 for "any", or the comparison
    /// direction for LASTSCO.
    /// </summary>
    public int value1;
    /// <summary>
    /// Threshold; integer counters are promoted to float for the comparison.
    /// </summary>
    public float value2;
}
