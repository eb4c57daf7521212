/*
 * Runs one play session's shared state and per-physics-step progress. Most of the data is static
 * fields that other game code reads and writes: pause, power-up and running flags, their timers,
 * the score and distance counters, and item bonuses. Awake resets everything through Init. Init
 * fills the item bonuses, first from the pre-fight item list and then from the chosen role's
 * skills. While the game is started and no pause, revive or balance board blocks it, FixedUpdate
 * adds the current speed to the distance, picks the speed band for that distance and sets the next
 * speed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameData : MonoBehaviour
{
	/// <summary>
	/// Pause state read by FixedUpdate. The first paused step saves and zeroes the speed and stops
	/// the music; resuming restores both.
	/// </summary>
	public static bool _GamePause = false;
    public static bool _GameDiePause = false;

    public static bool _GameStart = false;
    public static bool _GameWin = false;
    public static bool _GameLose = false;

    public static bool _GameMusic = true;
    public static bool _GameSound = true;
    public static bool _GameShake = true;

    public static float _PauseStartTime = 0f;
    public float RunningStartMeters;
    public static float _PauseTime = 0f;


    public static bool _GameTrainning = false;
    public static bool _DebugMode = false;


    public static bool _NoEnemys = false;
    public static float _NoEnemysTime = 5f;
    public static float _NoEnemysStartTime = 0;

    public static bool _Shell = false;
    public static float _ShellTime = 0f;
    public static float _ShellTimePlus = 0f;
    public static float _ShellStartTime = 0;

    public static float _BigTime = 0f;
    public static float _BigStartTime = 0;
    public static float _BigTimePlus = 0f;

    public static bool _RunAllFlag = false;
    public static bool _Running = false;
    public static bool _BeginRunning = false;
    public static bool _DieRunning = false;
    public static bool _DeadNexgRunning = false;
    public static bool _HasDeadNextRunning = false;

    public static float _RunningStartMeters = 0f;

    public static float _RunNowMeters = 0f;
    public static float _RunningPlus = 0f;
    public static float _RunningLong = 0f;
    public static int _RunCount = 0;

    public static bool _Gold = false;
    public static float _GoldStartTime = 0;
    public static float _GoldTimePlus = 0f;
    public static float _GoldTime = 0f;


    public static bool _Bad = false;
    public static float _BadStartTime = 0;
    public static float _BadTimePlus = 0f;
    public static float _BadTime = 0f;

    /// <summary>
    /// Timed flag set elsewhere together with its start time. FixedUpdate clears it once Time.time
    /// has moved more than _ChangetoGoldStarsTime seconds (5 after Init) past the start time.
    /// </summary>
    public static bool _ChangetoGoldStars = false;
    public static float _ChangetoGoldStarsTime = 5f;
    public static float _ChangetoGoldStarsStartTime = 0f;

    /// <summary>
    /// Cleared in FixedUpdate the same way, once _ChangingToEnemysTime seconds (5 after Init) have
    /// passed since _ChangingToEnemysStartTime.
    /// </summary>
    public static bool _ChangingToEnemys = false;
    public static float _ChangingToEnemysTime = 5f;
    public static float _ChangingToEnemysStartTime = 0f;

    public static bool _Magnet = false;
    public static float _MagnetTime = 0;
    public static float _MagnetPlayerPlus = 0;

    public static float _MagnetStartTime = 0;
    public static bool _LiveAgain = false;

    public static float _StarMarkPlus = 0f;
    public static float _BreadMarkPlus = 0f;
    public static float _EnemyMarkPlus = 0f;
    public static int _TotalGameMark = 0;
    public static int _TodayGameMark = 0;
    public static int _OnceGameMark = 0;

    public static float _StartMarkPlus = 0f;
    public static float _PetMarkPlus = 0f;

    public static float _TotalDistance = 0;
    public static float _TodayDistance = 0;
    public static float _OnceDistance = 0;
    public static float _RunDistance = 0;
    /// <summary>
    /// These instance fields copy the statics on every FixedUpdate step, so each one shows the
    /// current value on this component.
    /// </summary>
    public float OnceRunDistance;
    public float OnceDistance;
    public float DieRunDistance;
    public float NowSpeed;

    public static Transform _NowTrans;

    public static int _PlayerLevel = 0;

    public static int _TotalGolds = 0;
    public static int _TodayGolds = 0;
    public static float _GoldPlus = 0f;
    public static float _PetGoldPlus = 0f;

    public static int _TotalSilvers = 0;
    public static int _TodaySilvers = 0;
    public static int _OnceSilvers = 0;

    public static int _TotalStars = 0;
    public static int _TodayStars = 0;
    public static int _OnceStars = 0;

    public static int _TotalEatEnemysMark = 0;
    public static int _TodayEatEnemysMark = 0;
    public static int _OnceEatEnemysMark = 0;

    public static int _TotalMissEnemysMark = 0;
    public static int _TodayMissEnemysMark = 0;
    public static int _OnceMissEnemysMark = 0;
    public static int _TotalPropMark = 0;
    public static int _TodayPropMark = 0;
    public static int _OncePropMark = 0;
    public static int _TotalSpecialMark = 0;
    public static int _TodaySpecialMark = 0;
    public static int _OnceSpecialMark = 0;
    public static int _NormalEatStars = 0;
    public static int _BigEatStars = 0;
    public static int _TotalEatStars = 0;
    public static int _BigOnlyEatStars = 0;
    public static int _NormalOnlyEatStars = 0;

    public static int _OnceEatAllEnemysCount = 0;
    public static int _BigRotationEatAllEnemysCount = 0;

    public static Dictionary<int,int> _BigRotationEatEnemysCount= new Dictionary<int, int>();
    public static Dictionary<int, int>  _EatSpecialEnemysCount= new Dictionary<int, int>();
    public static Dictionary<int, int>  _EatSpecialToolsCount = new Dictionary<int, int>();

    public static float _ZeroMarkDistance = 0;

    /// <summary>
    /// Bonuses that apply in this session. ItemInit fills them from the pre-fight item list, then
    /// MyItemInit fills any that are still zero from the role's skills.
    /// </summary>
    public static float _Item_MagnetTime = 0;
    public static float _Item_StarToGoldTime = 0;
    public static float _Item_RunDistance = 0;
    public static float _Item_BeginRunDistance = 0;
    public static float _Item_DieRunDistance = 0;
    public static bool _Item_Shell = false;
    public static float _Item_GoldPlus = 0;
    public static float _Item_MarkPlus = 0f;
    public static float _Item_EnemyToGoldTime = 0;
    public static int _Item_DeadNextPlayerID = 0;
    public static float _Item_DeadNextRunningLong = 100;
    public static float _Item_MonsterGoldPlus = 0f;
    public static float _Item_EnemyMarkPlus = 0f;

    /// <summary>
    /// IDs of the pre-fight items that gave the begin-run, die-run, shield and relay effects; zero
    /// when no such item is in the list.
    /// </summary>
    public static int _Item_BeginRunDistance_ID = 0;
    public static int _Item_DieRunDistance_ID=0;
    public static int _Item_Shell_ID = 0;
    public static int _Item_DeadNextPlayer_ID;
    public enum RUNNING_TYPE
    {
        RUNNING,
        BEGIN_RUNNING,
        DIE_RUNNING,
        DEAD_NEXT_RUNNING,
    }
    /// <summary>
    /// The setter only accepts a larger ID, and each accepted raise shows the speed-up notice once.
    /// Init writes _SpeedUpID directly to reset it to 1 without the notice.
    /// </summary>
    public static int SpeedUpID
    {
        get
        {
            return _SpeedUpID;

        }
        set
        {
            if (value>_SpeedUpID)
            {
                FightUiManager.getInstance().ShowSpeedUp();
                _SpeedUpID = value;
            }
           
        }
    }


    /// <summary>
    /// Values from the current role's skills, written by MyItemInit. They are kept apart from the
    /// _Item_ fields, which take them only where no pre-fight item set a value.
    /// </summary>
    public static float _m_Item_MagnetTime = 0;
    public static float _m_Item_StarToGoldTime = 0;
    public static float _m_Item_RunDistance = 0;
    public static float _m_Item_BeginRunDistance = 0;
    public static float _m_Item_DieRunDistance = 0;
    public static bool _m_Item_Shell = false;
    public static float _m_Item_GoldPlus = 0;
    public static float _m_Item_MarkPlus = 0;
    public static float _m_Item_EnemyToGoldTime = 0;
    public static int _m_Item_DeadNextPlayerID = 0;
    public static float _m_Item_DeadNextRunningLong = 100;

    /// <summary>
    /// Timers and flags reset by Init. Of these, FixedUpdate reads only _N_Running, which switches
    /// the speed to the run speed.
    /// </summary>
    public static bool _N_Big = false;
    public static float _N_BigTime = 0f;
    public static float _N_BigStartTime = 0f;

    public static bool _N_Running = false;
    public static float _N_RunStartTime = 0f;
    public static float _N_RunTime = 0f;

    public static bool _N_Shell = false;
    public static float _N_ShellTime = 0f;
    public static float _N_ShellStartTime = 0f;

    public static bool _N_Hide = false;
    public static float _N_HideTime = 0f;
    public static float _N_HideStartTime = 0f;

    public static bool _N_Magnet = false;
    public static float _N_MagnetStartTime = 0f;

    public static bool _N_Gold = false;
    public static float _N_GoldStartTime = 0f;

    public static bool _N_Bad = false;
    public static float _N_BadStartTime = 0f;


    /// <summary>
    /// Starts one of four running modes. Each mode has its own flag, so a repeat call while that
    /// mode is on does nothing and keeps the recorded start distance. The first call stores the
    /// current _OnceDistance as _RunningStartMeters, and FixedUpdate measures _RunNowMeters from
    /// it. It also clears the shake flag and disables the skill button. Only DIE_RUNNING also sets
    /// Loop._HasDieRunning.
    /// </summary>
    public static void Running(RUNNING_TYPE r)
    {     
        switch (r)
        {
            case RUNNING_TYPE.RUNNING:
                if (!_Running)
                {
                    _Running = true;
                    _RunningStartMeters = GameData._OnceDistance;
                    PlayerBase.ShakeFlag = false;
                    ButtonManager.getInstance().SetSkillButtonEnable(false);
                }
              
                break;
            case RUNNING_TYPE.BEGIN_RUNNING:

                if (!_BeginRunning)
                {
                    _BeginRunning = true;
                    _RunningStartMeters = GameData._OnceDistance;
                    PlayerBase.ShakeFlag = false;
                    ButtonManager.getInstance().SetSkillButtonEnable(false);

                }
                break;
            case RUNNING_TYPE.DIE_RUNNING:

                if (!_DieRunning)
                {
                    _DieRunning = true;
                    _RunningStartMeters = GameData._OnceDistance;
                    PlayerBase.ShakeFlag = false;
                    Loop._HasDieRunning = true;
                    ButtonManager.getInstance().SetSkillButtonEnable(false);

                }
                break;

            case RUNNING_TYPE.DEAD_NEXT_RUNNING:

                if (!_DeadNexgRunning)
                {
                    _DeadNexgRunning = true;
                    _RunningStartMeters = GameData._OnceDistance;
                    PlayerBase.ShakeFlag = false;
                    ButtonManager.getInstance().SetSkillButtonEnable(false);

                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Loop's begin-animation and die-running flags are cleared before Init, so ItemInit sees no
    /// earlier die run when it handles the DEATH_FLY item.
    /// </summary>
    private void Awake()
    {
        GameData._GameStart = false;


        Loop._HasBeginAnim = false;
        Loop._HasDieRunning = false;
        Init();

    }
    /// <summary>
    /// StartTime marks when the component started. FixedUpdate sets it again on the first started
    /// step and after each pause.
    /// </summary>
    void Start()
    {
        StartTime = Time.time;
        _HasDeadNextRunning = false;

        GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("r_bgm_03");
       
    }
    public float StartTime;

    public bool RunOnce;

    /// <summary>
    /// Puts the session back to its start values. _OnceGameMark and _OnceDistance are kept when
    /// Loop.DeadNextFlag is set, so the next run continues from the same score and distance.
    /// ItemInit must run before MyItemInit, because the role-skill pass fills only values the item
    /// pass left at zero.
    /// </summary>
    public void Init()
    {
        PlayerBase.F_Die = false;
        GameData._GameDiePause = false;
        GameData._GamePause = false;
        GameData._GameLose = false;
        GameData._Running = false;
        GameData._Shell = false;
        GameData._Magnet = false;
        GameData._Bad = false;
        GameData._Gold = false;

        GameData._BeginRunning = false;
        GameData._DieRunning = false;
        // The speed band starts at ID 1 and the rate at 1, so speed is _NormalSpeed until a
        // speed-up segment applies.
        GameData._SpeedUpID = 1;
        _SpeedRate = 1;

        GameData._NoEnemys = false;
        GameData._NoEnemysTime = 5f;
        GameData._NoEnemysStartTime = 0;

        GameData._Shell = false;
        GameData._ShellTime = 0f;
        GameData._ShellTimePlus = 0f;
        GameData._ShellStartTime = 0;

        GameData._BigTime = 0f;
        GameData._BigStartTime = 0;
        GameData._BigTimePlus = 0f;

        GameData._RunAllFlag = false;
        GameData._Running = false;
        GameData._BeginRunning = false;
        GameData._DieRunning = false;
        GameData._DeadNexgRunning = false;

        GameData._RunningStartMeters = 0f;

        GameData._RunningStartMeters = 0f;
        GameData._RunNowMeters = 0f;
        GameData._RunningPlus = 0f;
        GameData._RunningLong = 0f;
        GameData._RunCount = 0;
        GameData._PlayerLevel = 0;

        GameData._Gold = false;
        GameData._GoldStartTime = 0;
        GameData._GoldTimePlus = 0f;
        GameData._GoldTime = 0f;


        GameData._Bad = false;
        GameData._BadStartTime = 0;
        GameData._BadTimePlus = 0f;
        GameData._BadTime = 0f;

        GameData._ChangetoGoldStars = false;
        GameData._ChangetoGoldStarsTime = 5f;
        GameData._ChangetoGoldStarsStartTime = 0f;

        GameData._ChangingToEnemys = false;
        GameData._ChangingToEnemysTime = 5f;
        GameData._ChangingToEnemysStartTime = 0f;

        GameData._Magnet = false;
        GameData._MagnetTime = 0;
        GameData._MagnetPlayerPlus = 0;

        GameData._MagnetStartTime = 0;
        GameData._LiveAgain = false;

        GameData._StarMarkPlus = 0f;
        GameData._BreadMarkPlus = 0f;
        GameData._EnemyMarkPlus = 0f;
        GameData._TotalGameMark = 0;
        GameData._TodayGameMark = 0;
        if (!Loop.DeadNextFlag)
        {
            GameData._OnceGameMark = 0;

        }

        GameData._StartMarkPlus = 0f;
        GameData._PetMarkPlus = 0f;

        GameData._TotalDistance = 0;
        GameData._TodayDistance = 0;
        if (!Loop.DeadNextFlag)
        {
            GameData._OnceDistance = 0;

        }
        OnceDistance = 0;
        GameData._RunDistance = 0;
        OnceRunDistance = 0;

        GameData._TotalGolds = 0;
        GameData._TodayGolds = 0;
        GameData._GoldPlus = 0f;
        GameData._PetGoldPlus = 0f;

        GameData._TotalSilvers = 0;
        GameData._TodaySilvers = 0;
        GameData._OnceSilvers = 0;

        GameData._TotalStars = 0;
        GameData._TodayStars = 0;
        GameData._OnceStars = 0;

        GameData._TotalEatEnemysMark = 0;
        GameData._TodayEatEnemysMark = 0;
        GameData._OnceEatEnemysMark = 0;

        GameData._TotalMissEnemysMark = 0;
        GameData._TodayMissEnemysMark = 0;
        GameData._OnceMissEnemysMark = 0;
        GameData._TotalPropMark = 0;
        GameData._TodayPropMark = 0;
        GameData._OncePropMark = 0;
        GameData._TotalSpecialMark = 0;
        GameData._TodaySpecialMark = 0;
        GameData._OnceSpecialMark = 0;
        GameData._NormalEatStars = 0;
        GameData._BigEatStars = 0;
        GameData._TotalEatStars = 0;
        GameData._BigOnlyEatStars = 0;
        GameData._NormalOnlyEatStars = 0;

        GameData._OnceEatAllEnemysCount = 0;
        GameData._BigRotationEatAllEnemysCount = 0;

        GameData._ZeroMarkDistance = 0;

        RunOnce = false;

        _N_Big = false;
        _N_BigTime = 0f;
        _N_BigStartTime = 0;

        _N_Running = false;
        _N_RunStartTime = 0f;
        _N_RunTime = 0f;

        _N_Shell = false;
        _N_ShellTime = 0f;
        _N_ShellStartTime = 0;

        _N_Hide = false;
        _N_HideTime = 0f;
        _N_HideStartTime = 0;

        _N_Magnet = false;
        _N_MagnetStartTime = 0;

        _N_Gold = false;
        _N_GoldStartTime = 0;

        _N_Bad = false;
        _N_BadStartTime = 0;

        // The eat counters are cleared, not replaced, so any code holding these dictionaries keeps
        // valid references.
        _BigRotationEatEnemysCount.Clear();
        _EatSpecialEnemysCount.Clear();
        _EatSpecialToolsCount.Clear();

        ItemInit();
        MyItemInit();

    }
    /// <summary>
    /// Zeroes the item bonuses, then reads each entry of the pre-fight item list. If two entries
    /// have the same type, the later one overwrites the earlier one.
    /// </summary>
    private void ItemInit()
    {
        _Item_MagnetTime = 0;
        _Item_StarToGoldTime = 0;
        _Item_RunDistance = 0;
        _Item_BeginRunDistance = 0;
        _Item_DieRunDistance = 0;
        _Item_Shell = false;
        _Item_GoldPlus = 0;
        _Item_MarkPlus = 0f;
        _Item_EnemyToGoldTime = 0;
        _Item_MonsterGoldPlus = 0f;
        _Item_EnemyMarkPlus = 0f;
        _Item_DeadNextPlayerID = 0;

        _Item_BeginRunDistance_ID = 0;
         _Item_DieRunDistance_ID = 0;
         _Item_Shell_ID=0;
        _Item_DeadNextPlayer_ID=0;




        foreach (UseItemData _item in PreFightManager.getInstance().m_DestUseItemList)
        {
            switch (_item.m_Type)
            {
                // m_TypeValue selects the target: 1 sets the gold bonus and 2 the score bonus,
                // both from m_TypeValue2. Any other value is ignored.
                case ITEMUSETYPE.ADD_SHOW:
                    if (_item.m_TypeValue == 1)
                    {
                        _Item_GoldPlus = _item.m_TypeValue2;
                    }
                    if (_item.m_TypeValue == 2)
                    {
                        _Item_MarkPlus = _item.m_TypeValue2;
                    }
                    break;
                case ITEMUSETYPE.BECOMEGOLD:
                    _Item_StarToGoldTime = _item.m_TypeValue;

                    break;
                case ITEMUSETYPE.BEGIN_FASTFLY:
                    _Item_BeginRunDistance = _item.m_TypeValue;
                    _Item_BeginRunDistance_ID=_item.m_ID;
                    break;
                // If a die run already happened this game, the die-run distance is set to zero so
                // the item gives no further die run. The item ID is still recorded.
                case ITEMUSETYPE.DEATH_FLY:
                    if (Loop._HasDieRunning)
                    {
                        _Item_DieRunDistance =0;

                    }
                    else
                    {
                        _Item_DieRunDistance = _item.m_TypeValue;
                    }
                    _Item_DieRunDistance_ID=_item.m_ID;
                    break;
                // The relay player is picked at random from the configured players. With 3
                // players, Range(0, 2.3f) truncates to 0, 1 or 2. With 1 player it is always index
                // 0.
                case ITEMUSETYPE.DEATH_RELAY:
                    if (GlobalConfigData._Players.Count > 0)
                    {
                        int _index = (int)UnityEngine.Random.Range(0, GlobalConfigData._Players.Count - 0.7f);
                        _Item_DeadNextPlayerID = GlobalConfigData._Players[_index].ID;
                    }
                    _Item_DeadNextPlayer_ID=_item.m_ID;
                    break;
                case ITEMUSETYPE.FASTFIY:
                    _Item_RunDistance = _item.m_TypeValue;
                    break;
                case ITEMUSETYPE.MAGNET:
                    _Item_MagnetTime = _item.m_TypeValue;
                    break;
                case ITEMUSETYPE.MONSTERBECOMEGOLD:
                    _Item_EnemyToGoldTime = _item.m_TypeValue;
                    break;
                case ITEMUSETYPE.PROTECT:
                    _Item_Shell = true;
                    _Item_Shell_ID=_item.m_ID;
                    break;
                // Value 1 sets the monster gold bonus. Any other value sets the enemy score bonus,
                // both from m_TypeValue2.
                case ITEMUSETYPE.RANDOM_ADD:
                    if (_item.m_TypeValue == 1)
                    {
                        _Item_MonsterGoldPlus = _item.m_TypeValue2;

                    }
                    else
                    {
                        _Item_EnemyMarkPlus = _item.m_TypeValue2;

                    }
                    break;
                default:
                    break;
            }

        }
    }

    /// <summary>
    /// Reads the skills of the player whose ID matches Loop.PlayerID and looks up each non-zero
    /// SkillID as a role item. The result always goes into the matching _m_Item_ field. It is
    /// copied into the _Item_ field only when that field is still zero, so a pre-fight item wins.
    /// For example, a bought magnet of 8 stays 8, but with no bought magnet a skill magnet of 5
    /// gives 5.
    /// </summary>
    void MyItemInit()
    {
        _m_Item_MagnetTime = 0;
        _m_Item_StarToGoldTime =0;
        _m_Item_RunDistance = 0;
        _m_Item_BeginRunDistance = 0;
        _m_Item_DieRunDistance = 0;
        _m_Item_Shell = false;
        _m_Item_GoldPlus = 0;
        _m_Item_MarkPlus = 0;
        _m_Item_EnemyToGoldTime = 0;
        _m_Item_DeadNextPlayerID = 0;

        for (int i = 0; i < GlobalConfigData._Players.Count; i++)
        {
            if (Loop.PlayerID == GlobalConfigData._Players[i].ID)
            {
                for (int j = 0; j < GlobalConfigData._Players[i]._PlayerSkill.Count; j++)
                {
                    if (GlobalConfigData._Players[i]._PlayerSkill[j].SkillID == 0)
                    {
                        continue;
                    }

                    UseItemData _data = ItemData.FindItemUseData(GlobalConfigData._Players[i]._PlayerSkill[j].SkillID, ITEMDATA_TYPE.RoleItem);
                    switch (_data.m_Type)
                    {
                        case ITEMUSETYPE.ADD_SHOW:
                            if (_data.m_TypeValue == 1)
                            {
                                _m_Item_GoldPlus = _data.m_TypeValue2;
                                if (_Item_GoldPlus == 0)
                                {
                                    _Item_GoldPlus = _m_Item_GoldPlus;
                                }
                            }
                            if (_data.m_TypeValue == 2)
                            {
                                _m_Item_MarkPlus = _data.m_TypeValue2;
                                if (_Item_MarkPlus == 0)
                                {
                                    _Item_MarkPlus = _m_Item_MarkPlus;
                                }
                            }
                            break;
                        case ITEMUSETYPE.BECOMEGOLD:
                            _m_Item_StarToGoldTime = _data.m_TypeValue;
                            if (_Item_StarToGoldTime == 0)
                            {
                                _Item_StarToGoldTime = _m_Item_StarToGoldTime;
                            }
                            break;
                        case ITEMUSETYPE.BEGIN_FASTFLY:
                            _m_Item_BeginRunDistance = _data.m_TypeValue;
                            if (_Item_BeginRunDistance == 0)
                            {
                                _Item_BeginRunDistance = _m_Item_BeginRunDistance;
                            }
                            break;
                        case ITEMUSETYPE.DEATH_FLY:
                            _m_Item_DieRunDistance = _data.m_TypeValue;
                            if (_Item_DieRunDistance == 0)
                            {
                                _Item_DieRunDistance = _m_Item_DieRunDistance;
                            }
                            break;
                        // The role relay only sets _m_Item_DeadNextPlayerID. Unlike the other
                        // cases it does not fill the matching _Item_ field.
                        case ITEMUSETYPE.DEATH_RELAY:
                            if (GlobalConfigData._Players.Count > 0)
                            {
                                int _index = (int)UnityEngine.Random.Range(0, GlobalConfigData._Players.Count - 0.7f);
                                _m_Item_DeadNextPlayerID = GlobalConfigData._Players[_index].ID;
                            }
                            break;
                        case ITEMUSETYPE.FASTFIY:
                            _m_Item_RunDistance = _data.m_TypeValue;
                            if (_Item_RunDistance == 0)
                            {
                                _Item_RunDistance = _m_Item_RunDistance;
                            }
                            break;
                        case ITEMUSETYPE.MAGNET:
                            _m_Item_MagnetTime = _data.m_TypeValue;
                            if (_Item_MagnetTime == 0)
                            {
                                _Item_MagnetTime = _m_Item_MagnetTime;
                            }
                            break;
                        case ITEMUSETYPE.MONSTERBECOMEGOLD:
                            _m_Item_EnemyToGoldTime = _data.m_TypeValue;
                            if (_Item_EnemyToGoldTime == 0)
                            {
                                _Item_EnemyToGoldTime = _m_Item_EnemyToGoldTime;

                            }
                            break;
                        // A role shield always turns _Item_Shell on, whatever ItemInit set.
                        case ITEMUSETYPE.PROTECT:
                            _m_Item_Shell = true;
                            _Item_Shell = _m_Item_Shell;
                            break;
                        default:
                            break;
                    }

                }



            }

        }

    }

    /// <summary>
    /// Distance added to _OnceDistance on each FixedUpdate step. It is set again at the end of
    /// every step from the run or normal speed times _SpeedRate; for example, 0.4 × 1.5 = 0.6.
    /// </summary>
    public static float _NowSpeed = 0.3f;

    /// <summary>
    /// Holds the speed while the game is paused, so it can be restored when play resumes.
    /// </summary>
    public static float _OldSpeed = 0.2f;

    public static float _NormalSpeed = 0.3f;

    public static float _RunSpeed = 0.4f;

    public static float _SpeedRate = 1f;


    public static int _SpeedUpID = 0;

    public static int _NowLevel = 1;
    public static string _PlayerName = string.Empty;

    /// <summary>
    /// Each step returns early if the game has not started, is in a death pause, or the revive or
    /// balance board is showing. Only after those checks does it handle pause and resume, restart
    /// StartTime on the first started step, expire the timed flags, advance distance, pick the
    /// speed band and set the next speed.
    /// </summary>
    void FixedUpdate()
	{

      
		if (!GameData._GameStart)
		{
			return;
		}
        if (GameData._GameDiePause)
        {
            return;
        }
        if (ReviveManager.getInstance().m_Board.gameObject.activeSelf)
        {
            return;
        }

        if (BalanceManager.getInstance().m_Board.gameObject.activeSelf)
        {
            return;
        }

        // Only the first paused step runs this block; _PauseRunOnce stops it repeating. Later
        // paused steps leave at the next check.
        if (GameData._GamePause&&!_PauseRunOnce)
        {
           
            _OldSpeed = _NowSpeed;
            _NowSpeed = 0;
            _PauseBack = true;
            _PauseRunOnce = true;

            GameObject.Find("SoundManager").GetComponent<SoundController>().Stop_Music();


            return;
        }
        if (GameData._GamePause)
        {
           
            return;
        }
        // Resuming restores the saved speed, resets StartTime and restarts the music. It also
        // clears both pause markers so the next pause is handled again.
        if (!GameData._GamePause && _PauseBack)
        {
            _NowSpeed = _OldSpeed;
            StartTime = Time.time;
            _PauseBack = false;
            _PauseRunOnce = false;
            GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("r_bgm_03");
        }
        if (GameData._GameStart&&!RunOnce)
        {
            RunOnce = true;
            StartTime = Time.time;
           
        }

       


        if (_ChangingToEnemys)
        {
            if (Time.time-_ChangingToEnemysStartTime> _ChangingToEnemysTime)
            {
                _ChangingToEnemys = false;
            }
        }
        if (_ChangetoGoldStars)
        {
            if (Time.time - _ChangetoGoldStarsStartTime > _ChangetoGoldStarsTime)
            {
                _ChangetoGoldStars = false;
            }
        }





        _OnceDistance +=_NowSpeed;

        // The displayed total is 1.5 times the distance travelled: 200 travelled shows as 300.
        _TotalDistance=_OnceDistance*1.5f;

        FightUiManager.getInstance().ShowSignDistance();

        OnceDistance = _OnceDistance;
        DieRunDistance = _Item_DieRunDistance;
        RunningStartMeters = _RunningStartMeters;
        OnceRunDistance = _OnceDistance - _RunningStartMeters;
        // While the score is zero or below, this keeps the distance at which the score was last
        // zero or below.
        if (_OnceGameMark <= 0)
        {
            _ZeroMarkDistance = _OnceDistance;

        }
        FightUiManager.getInstance().SetDistnce();

        // _RunNowMeters is the distance covered since the current run mode started, and 0 when no
        // mode is on. _N_Running is not checked here.
        if (_Running || _BeginRunning || _DieRunning || _DeadNexgRunning)
        {
            _RunNowMeters = _OnceDistance - _RunningStartMeters;
        }
        else
        {
            _RunNowMeters = 0;
        }
        if (LevelConfigData._SpeedUp.Count>0)
        {
            for (int i = 0; i < LevelConfigData._SpeedUp.Count; i++)
            {
                if (LevelConfigData._SpeedUp[i].StartMeters> _OnceDistance)
                {
                    _SpeedRate = LevelConfigData._SpeedUp[i - 1].SpeedRate;
                    SpeedUpID = LevelConfigData._SpeedUp[i - 1].ID;

                    break;
                }
            }
        }
        // Finds the first speed segment whose StartMeters lies beyond the current distance and
        // uses the segment with the ID one lower. With segment IDs 1, 2, 3 starting at 0, 500 and
        // 1000, a distance of 700 stops at ID 3 and takes ID 2's rate. This pass runs after the
        // loop above, so its choice stands. If no segment lies ahead, it looks for ID 0, and
        // without one the rate is left as it was.
        int _speedIndex = 1;
        foreach (LevelConfigData.SpeedUp data in LevelConfigData._SpeedUp)
        {
            if (data.StartMeters > _OnceDistance)
            {
                _speedIndex = data.ID;
                break;
            }
        }
        foreach (LevelConfigData.SpeedUp data in LevelConfigData._SpeedUp)
        {
            if (data.ID == _speedIndex - 1)
            {
                _SpeedRate = data.SpeedRate;
                SpeedUpID = data.ID;
                break;
            }
        }

        // Any of the four running modes, or _N_Running, uses the run speed. Otherwise the normal
        // speed is used. Both are scaled by the current band's rate.
        if (GameData._Running ||GameData._BeginRunning||GameData._DieRunning||GameData._DeadNexgRunning
            || _N_Running)
        {
            _NowSpeed = _RunSpeed * _SpeedRate;
        }
        else
        {
            _NowSpeed = _NormalSpeed*_SpeedRate;
        }

        NowSpeed = _NowSpeed;


	}


    /// <summary>
    /// These two flags make pause handling happen once: _PauseRunOnce marks that the pause was
    /// applied, and _PauseBack marks that the speed and music must be restored on resume.
    /// </summary>
    public static bool _PauseBack = false;
    public static bool _PauseRunOnce = false;

    public static string _UpSound = string.Empty;
}
