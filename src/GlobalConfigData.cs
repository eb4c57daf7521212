/*
 * Holds the game's configuration in static fields shared by the whole program: one GlobalSettings
 * object and static lists of Player, Enemy, Goodie, Pet and N_PlayerSkill records. The nested
 * classes are plain data holders made only of public fields, with no methods, so any code may read
 * or overwrite them at any time. Strings start as String.Empty and lists as empty lists, so a
 * fresh record never holds null; numbers start at zero and bools at false unless noted.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 全局数据存储
/// </summary> 
public class GlobalConfigData
{ 
    public class GlobalSettings
    {
        /// <summary>
        /// MeterUnit is the only setting with a non-zero default, so a fresh GlobalSettings has
        /// MeterUnit 1 and every other value 0.
        /// </summary>
        public float MeterUnit = 1;
        public float Gravity;
        public float InitVelocity;
        public float DownMaxVelocity;
        public float TailMaxTime;
        public float TailMinTime;
        public int LiveAgainCost_Base;
        public int LiveAgainTimes_Base;
        public float RunTimeBase;
        public float ShellTimeBase;
        public float MagnetTimeBase;
        public float GoldTimeBase;
        public float BigTimeBase;
    }
    /// <summary>
    /// Built once during type initialization, so it is never null; all callers share and mutate
    /// this one instance.
    /// </summary>
    public static GlobalSettings _GlobalSetting = new GlobalSettings();

    public class Player
    {
        public int ID;
        public string Name = String.Empty;
        public string PrefabName = String.Empty;
        public string BigPrefabName = String.Empty;
        public float BigTime;
        public float RunTime;
        public float NormalSpeed;
        public float RunSpeed;
        public int LevelNow;
        public float RunDistancePlus;
        public float ShellTimePlus;
        public float MagnetTimePlus;
        public float GoldTimePlus;
        public float BigTimePlus;
        public float GoldPlus;
        public float StarMarkPlus;
        public float BreadMarkPlus;
        public float EnemyMarkPlus;
        public float StartMarkPlus;
        public float BadTimePlus;
        public int N_PlayerSkillID;
        /// <summary>
        /// Each PlayerSkill pairs its own ID with a SkillID; nothing in these classes checks that a
        /// SkillID or N_PlayerSkillID matches an entry in _PlayerSkillsList.
        /// </summary>
        public List<PlayerSkill> _PlayerSkill = new List<PlayerSkill>();
        public string UpSound = String.Empty;
        public string ShowName = String.Empty;
        public string Descriptions = String.Empty;
    }
    public class PlayerSkill
    {
        public int ID;
        public int SkillID;
    }
    /// <summary>
    /// Starts empty, and a List does not stop two records from sharing an ID.
    /// </summary>
    public static List<Player> _Players = new List<Player>();

    public class Enemy
    {
        public int ID;
        public string Name = String.Empty;
        public string PrefabName = String.Empty;
        /// <summary>
        /// _Static defaults to true, unlike CanChange and PopupMark, so an Enemy whose fields are
        /// never set counts as static.
        /// </summary>
        public bool _Static = true;
        public float UpperLimit;
        public float LowerLimit;
        public float UpDownSpeed;
        public float LineSpeed;
        public bool CanChange;
        /// <summary>
        /// ChangeID is a plain int that is never checked against any table here.
        /// </summary>
        public int ChangeID;
        public string ChangeActor = String.Empty;
        public string ChangeOthersType = String.Empty;
        public int Level;
        public string Feature = String.Empty;

        public int Mark;
        public bool PopupMark;
        public string DieSound = String.Empty;
        public string ShowName = String.Empty;
        public string Descriptions = String.Empty;
    }
    public static List<Enemy> _Enemys = new List<Enemy>();

    /// <summary>
    /// Shares Enemy's movement and change fields, adds RunDistancePlus through BadTimePlus bonus
    /// values, and has EatedSound in place of DieSound.
    /// </summary>
    public class Goodie
    {
        public int ID;
        public string Name = String.Empty;
        public string PrefabName = String.Empty;
        public bool _Static = true;
        public float UpperLimit;
        public float LowerLimit;
        public float UpDownSpeed;
        public float LineSpeed;
        public bool CanChange;
        public int ChangeID;
        public string ChangeActor = String.Empty;
        public string ChangeOthersType = String.Empty;
        public int Level;
        public string Feature = String.Empty;

        public int Mark;
        public float RunDistancePlus;
        public float ShellTimePlus;
        public float MagnetTimePlus;
        public float GoldTimePlus;
        public float BigTimePlus;
        public float BadTimePlus;
        public bool PopupMark;
        public string EatedSound = String.Empty;
        public string ShowName = String.Empty;
        public string Descriptions = String.Empty;
    }
    public static List<Goodie> _Goodies = new List<Goodie>();   
     
    public class Pet
    {
        public int ID;
        public string Name = String.Empty;
        public string PrefabName = String.Empty;
        public float RunDistancePlus;
        public float ShellTimePlus;
        public float MagnetTimePlus;
        public float GoldTimePlus;
        public float BigTimePlus;
        public float GoldPlus;
        public float StarMarkPlus;
        public float BreadMarkPlus;
        public float EnemyMarkPlus;
        public float StartMarkPlus;
        public float BadTimePlus;
    }
    public static List<Pet> _Pets = new List<Pet>();

    public class N_PlayerSkill
    {
        public int ID;
        public float ColdTime;
        public float UseTime;
        public string Type = String.Empty;
        public string EffectPrefabName = String.Empty;
        public string EffectBigPrefabName = String.Empty;
        public string Name = String.Empty;
        /// <summary>
        /// Starts empty; as a List&lt;int&gt; it keeps duplicates and insertion order, and nothing
        /// here links its values to skill IDs.
        /// </summary>
        public List<int> ConflictionList = new List<int>();
        public string BtnIconName = String.Empty;
    }
    public static List<N_PlayerSkill> _PlayerSkillsList = new List<N_PlayerSkill>(); 
}
