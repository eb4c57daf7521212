/*
 * Runs the player side of a Unity runner level. Start reads the chosen player's stats, its skill
 * and its pet from config tables into static fields and GameData. After that, FixedUpdate swaps
 * between the normal and big player prefabs, keeps effect prefabs matched to the active power-ups
 * and skills, and ends states once their distance or time has run out. Most shared state is static
 * fields here (CatId, Cat_S_Id, DeadNextFlag, skill settings) plus GameData flags that other
 * scripts can also set. StartPlayerSkill arms a skill by raising its flag with a start time of 0;
 * the next FixedUpdate records Time.time as the start, and a later tick ends the skill and calls
 * ButtonManager.BeginCD. Spawned objects are found again by their "(Clone)" name or by tag rather
 * than being kept in fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Each "form" is the normal player prefab (CatId 0) or the big prefab (CatId 1). Only one of them
/// should exist in the scene at a time.
/// </summary>
public class Loop : MonoBehaviour
{
	/// <summary>
	/// Inspector mirrors of the static CatId and Cat_S_Id, copied at the start of each active
	/// FixedUpdate.
	/// </summary>
	public int _CatId;
	public int _Cat_S_Id;
	GameObject leftLimit;
	GameObject rightLimit;
	
	/// <summary>
	/// Spawn point for the next player prefab, the intro prefab and the change effects. Each swap
	/// copies the outgoing prefab's position here, so the new form appears where the old one was.
	/// </summary>
	public Vector3 CatPos = Vector3.zero;
	/// <summary>
	/// Applied to the new player's rigidbody in InitPlayer. It stays zero unless assigned from
	/// outside.
	/// </summary>
	public Vector3 CatVelocity = Vector3.zero;

	/// <summary>
	/// Resources paths; prefab names from config are appended to them.
	/// </summary>
	string PlayerFolder = "Prefabs/Players/";
	string GoodiesFolder = "Prefabs/Goodies/";
	string EnemysFolder = "Prefabs/Enemys/";
	string EffectFolder = "Prefabs/Effects/";
	string PetFolder = "Prefabs/Pet/";
	
	/// <summary>
	/// Selection keys matched against GlobalConfigData in Init. InitPlayer sets PetID back to 0
	/// after spawning the pet. A later Init therefore finds the pet clone with PetID 0 and destroys
	/// it.
	/// </summary>
	public static int PlayerID = 0;
	public static int PetID = 0;
	public static int PlayerSkillID = 0;
	public static string PetPrefabName = string.Empty;
	public static string PlayerPrefabName = string.Empty;
	public static string PlayerBigPrefabName = string.Empty;
	public static string EffectPrefabName = string.Empty;
	public static string EffectBigPrefabName = string.Empty;
	/// <summary>
	/// Name of the effect spawned whenever a player skill starts.
	/// </summary>
	public static string EffectMaiMen = "Skill_ChangeEffect";
	public static string SkillBtnIconName = string.Empty;
	public static string SkillType = string.Empty;
	
	/// <summary>
	/// Copied from the matching skill record in Init. UseTime becomes the duration of every skill
	/// state started in FixedUpdate.
	/// </summary>
	public static float ColdTime = 0f;
	public static float UseTime = 0f;
	public static List<int> ConflictionList = new List<int>();
	
	float StartTime;
	public float BigTime = 5f;
	float BigStartTime;
	public float RunStartMeters;
	float MagnetStartTime;
	/// <summary>
	/// Raised by CallLiveAgain and consumed by the next active FixedUpdate, which swaps in another
	/// player. It is static, so Start also sees it and skips the intro.
	/// </summary>
	public static bool DeadNextFlag = false;
	
	/// <summary>
	/// 0 selects the normal prefab and 1 the big one; FixedUpdate spawns whichever is missing.
	/// Cat_S_Id is 1 when the big form comes from the Big skill, so the skill's effect is used
	/// instead of ChangeEffect. It is cleared once used.
	/// </summary>
	public static int CatId = 0;
	public static int Cat_S_Id = 0;
	public bool _NoEnemys;
	
	public GameObject pet;
	public GameObject GoldStar;
	
	/// <summary>
	/// False during the intro. FixedUpdate does nothing until InitPlayer sets it true.
	/// </summary>
	public static bool _HasBeginAnim = false;
	public static bool _HasDieRunning = false;
	
	/// <summary>
	/// While true, each skill-expiry block returns out of FixedUpdate. The skill then stays active,
	/// and every later check in that tick is skipped.
	/// </summary>
	public static bool DoingPause = false;
	
	/// <summary>
	/// Resets the form to normal and the spawn point to (-2,0,0) at every scene start, because
	/// CatId is static and would otherwise carry over.
	/// </summary>
	void Start()
	{
		CatId = 0;
		Cat_S_Id = 0;
		CatPos = new Vector3(-2,0,0);
		leftLimit = GameObject.Find ("LeftLimit");
		rightLimit = GameObject.Find ("RightLimit");

		StartTime = Time.time;
		StartTime1 = Time.time;
		StartTime2 = Time.time;
		StartTime3 = Time.time;
		StartTime4 = Time.time;
		RStartTime = Time.time;
		// Init must run before BeginAnim, because BeginAnim builds its prefab path from
		// PlayerPrefabName, which Init fills.
		Init();
		if(DeadNextFlag == false)
			BeginAnim();
		BtnSkillLight = false;
		DoingPause = false;
	}
	
	/// <summary>
	/// Loads an intro prefab named after the player prefab with its last character replaced by "H";
	/// for example "Cat1" gives "CatH". PlayerPrefabName must not be empty, since Substring with
	/// length -1 throws.
	/// </summary>
	void BeginAnim()
	{
		// Holds FixedUpdate idle until InitPlayer marks the intro as finished.
		_HasBeginAnim = false;
		string HPath = PlayerPrefabName.Substring(0, PlayerPrefabName.Length-1);
		GameObject HPrefab = Resources.Load(this.PlayerFolder + HPath + "H", typeof(GameObject)) as GameObject;
		Instantiate(HPrefab, CatPos, Quaternion.identity);
	}
	
	/// <summary>
	/// Searches the player table for PlayerID and copies that player's speeds, durations and
	/// bonuses into GameData. It then looks up the player's skill and the pet's prefab name. If no
	/// ID matches, the previous static values stay in place.
	/// </summary>
	public void Init()
	{
		if(GlobalConfigData._Players.Count > 0)
		{
			for(int i=0;i<GlobalConfigData._Players.Count;i++)
			{
				if(GlobalConfigData._Players[i].ID == PlayerID)
				{
					PlayerPrefabName = GlobalConfigData._Players[i].PrefabName;
					PlayerBigPrefabName = GlobalConfigData._Players[i].BigPrefabName;
					BigTime = GlobalConfigData._Players[i].BigTime;
					GameData._NowSpeed = GlobalConfigData._Players[i].NormalSpeed;
					GameData._NormalSpeed = GlobalConfigData._Players[i].NormalSpeed;
					GameData._RunSpeed = GlobalConfigData._Players[i].RunSpeed;
					// For each bonus an item value (_Item_) is preferred over the _m_Item_ value,
					// and the player's own bonus is then added. For example, _Item_RunDistance 0,
					// _m_Item_RunDistance 50 and RunDistancePlus 10 give _RunningPlus 60.
					if(GameData._Item_RunDistance != 0)
						GameData._RunningPlus = GameData._Item_RunDistance;
					else if(GameData._m_Item_RunDistance != 0)
						GameData._RunningPlus = GameData._m_Item_RunDistance;
					GameData._RunningPlus += GlobalConfigData._Players[i].RunDistancePlus;
					if(GameData._Item_MagnetTime != 0)
						GameData._MagnetPlayerPlus = GameData._Item_MagnetTime;
					else if(GameData._m_Item_MagnetTime != 0)
						GameData._MagnetPlayerPlus = GameData._m_Item_MagnetTime;
					GameData._MagnetPlayerPlus += GlobalConfigData._Players[i].MagnetTimePlus;
					GameData._BigTimePlus = GlobalConfigData._Players[i].BigTimePlus;
					GameData._BadTimePlus = GlobalConfigData._Players[i].BadTimePlus;
					if(GameData._Item_EnemyToGoldTime != 0)
						GameData._GoldTimePlus = GameData._Item_EnemyToGoldTime;
					else if(GameData._m_Item_EnemyToGoldTime != 0)
						GameData._GoldTimePlus = GameData._m_Item_EnemyToGoldTime;
					GameData._GoldTimePlus += GlobalConfigData._Players[i].GoldTimePlus;
					GameData._UpSound = GlobalConfigData._Players[i].UpSound;
					GameData._GoldPlus = GlobalConfigData._Players[i].GoldPlus;
					GameData._StartMarkPlus = GlobalConfigData._Players[i].StartMarkPlus;
					GameData._EnemyMarkPlus = GlobalConfigData._Players[i].EnemyMarkPlus;
					GameData._BreadMarkPlus = GlobalConfigData._Players[i].BreadMarkPlus;
					GameData._StarMarkPlus = GlobalConfigData._Players[i].StarMarkPlus;
					GameData._GoldPlus = GlobalConfigData._Players[i].GoldPlus;
					GameData._PlayerLevel = GlobalConfigData._Players[i].LevelNow;
					PlayerSkillID = GlobalConfigData._Players[i].N_PlayerSkillID;
					// A PlayerSkillID of 0, or one with no matching record, leaves the skill
					// fields as they were.
					if(PlayerSkillID != 0)
					{
						foreach(var skill in GlobalConfigData._PlayerSkillsList)
						{
							if(PlayerSkillID == skill.ID)
							{
								SkillType = skill.Type;
								ColdTime = skill.ColdTime;
								UseTime = skill.UseTime;
								EffectPrefabName = skill.EffectPrefabName;
								EffectBigPrefabName = skill.EffectBigPrefabName;
								ConflictionList = skill.ConflictionList;
								SkillBtnIconName = skill.BtnIconName;
								break;
							}
						}
					}
					
					// Stops at the first match, so with duplicate IDs the first entry wins.
					break;
				}
			}
		}
		
		if(GlobalConfigData._Pets.Count > 0 && PetID != 0)
		{
			for(int i=0;i<GlobalConfigData._Pets.Count;i++)
			{
				if(GlobalConfigData._Pets[i].ID == PetID)
				{
					PetPrefabName = GlobalConfigData._Pets[i].PrefabName;
					break;
				}
			}
		}
		
		// Removes a pet left from an earlier spawn once PetID has been cleared.
		if(GameObject.Find(PetPrefabName + "(Clone)") != null && PetID == 0)
		{
			Destroy(GameObject.Find(PetPrefabName + "(Clone)"));
		}
	}
	
	/// <summary>
	/// Spawns the normal form only when CatId is 0 and no clone of it exists. It also hands the new
	/// object to the UpButton's up component and spawns the pet 2 units left and 1 down.
	/// _HasBeginAnim becomes true only inside this branch.
	/// </summary>
	public void InitPlayer()
	{
		if(CatId == 0 && GameObject.Find(PlayerPrefabName + "(Clone)") == null)
		{
			GameObject prefab = Resources.Load(this.PlayerFolder + PlayerPrefabName, typeof(GameObject)) as GameObject;
			GameObject cat = (GameObject)Instantiate(prefab, CatPos, Quaternion.identity);
			GameObject.Find("UpButton").GetComponent<up>().cat = cat;
			cat.rigidbody.velocity = CatVelocity;
			if(GameObject.Find(PetPrefabName + "(Clone)") == null && PetID != 0)
			{
				GameObject petPrefab = Resources.Load(this.PetFolder + PetPrefabName, typeof(GameObject)) as GameObject;
				pet = (GameObject)Instantiate(petPrefab, 
				                        cat.transform.position + Vector3.left * 2 + Vector3.down * 1, Quaternion.identity);
				PetID = 0;
			}
			_HasBeginAnim = true;
		}
	}

	public float ftemp = 5f;
	/// <summary>
	/// Skips the whole tick while the game is paused, lost, not started, still in its intro, or
	/// while the revive or balance board is showing. After that the work runs in a fixed order:
	/// pending item and death handling, form swap, effect sync, ending distance and time states,
	/// then the skill cycle.
	/// </summary>
	void FixedUpdate()
	{
		if(GameData._GameDiePause)
			return;
		if(ReviveManager.getInstance().m_Board.gameObject.activeSelf)
			return;
		if(BalanceManager.getInstance().m_Board.gameObject.activeSelf)
			return;
		if(GameData._GameStart == false)
			return;
		if(GameData._GamePause)
			return;
		if(ReviveManager.getInstance().m_Board.gameObject.activeSelf)
			return;
		if(_HasBeginAnim == false)
			return;
		_CatId = CatId;
		_Cat_S_Id = Cat_S_Id;
		_NoEnemys = GameData._NoEnemys;
		// Turns a pending shell item into an active shell and reports the item as used. The flag
		// is cleared first, so this happens once per item.
		if(GameData._Item_Shell)
		{
			GameData._Item_Shell = false;
			GameData._Shell = true;
			FightUiManager.getInstance().UsedItem(GameData._Item_Shell_ID);
		}
		// PlayerID is set before Init so the new player's config is loaded. The old Player-tagged
		// object is destroyed before InitPlayer so two players never coexist. This Init runs after
		// GameData's Init, so the config values it copies are the ones that stay.
		if(DeadNextFlag)
		{
			PlayerID = GameData._Item_DeadNextPlayerID;
			GameData._Item_DeadNextPlayerID = 0;
			GameData._HasDeadNextRunning = true;
			GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("r_bgm_03");
			if(GameObject.FindGameObjectWithTag("Player") != null)
				Destroy(GameObject.FindGameObjectWithTag("Player"));
			GameObject.Find("Controllers/Manager").GetComponent<GameData>().Init();
			Init();
			InitPlayer();
			ButtonManager.getInstance().ShowButton(true);
			GameData.Running(GameData.RUNNING_TYPE.DEAD_NEXT_RUNNING);
			FightUiManager.getInstance().UsedItem(GameData._Item_DeadNextPlayer_ID);
			ButtonManager.getInstance().SetSkillButtonEnable(false);
			DeadNextFlag = false;
		}
		
		#region 变身anim
		// Normal form missing: if a big clone exists, take its position and destroy it, then spawn
		// the normal prefab. With no big clone, the last CatPos is used.
		if(CatId == 0 && GameObject.Find (PlayerPrefabName + "(Clone)") == null)
		{
			if(GameObject.Find(PlayerBigPrefabName + "(Clone)") != null)
			{
				CatPos = GameObject.Find(PlayerBigPrefabName + "(Clone)").transform.position;
				Destroy(GameObject.Find(PlayerBigPrefabName + "(Clone)"));
			}
			GameObject prefab = Resources.Load(this.PlayerFolder + PlayerPrefabName, typeof(GameObject)) as GameObject;
				Instantiate(prefab, CatPos, Quaternion.identity);
				if(GameObject.FindGameObjectWithTag("Big") != null)
					Destroy(GameObject.FindGameObjectWithTag("Big"));
				// During the Big skill with an effect configured, the skill's change effect and
				// its effect prefab are spawned; otherwise the generic ChangeEffect is.
				if(GameData._N_Big && EffectPrefabName != string.Empty)
				{
					GameObject changeEffect_B = Resources.Load(this.EffectFolder + EffectMaiMen, typeof(GameObject)) as GameObject;
					Instantiate(changeEffect_B, CatPos, Quaternion.identity);
					GameObject bigman = Resources.Load(this.EffectFolder + EffectPrefabName, typeof(GameObject)) as GameObject;
					Instantiate(bigman, CatPos, Quaternion.identity);
				}
				else
				{
					GameObject changeEffect = Resources.Load(this.EffectFolder + "ChangeEffect", typeof(GameObject)) as GameObject;
					Instantiate(changeEffect, CatPos, Quaternion.identity);
				}
		}	
		// Mirror of the block above for the big form. It records _BigStartTime so the timed expiry
		// below can end it.
		if(CatId == 1 && GameObject.Find(PlayerBigPrefabName + "(Clone)") == null)
		{
			if(GameObject.Find (PlayerPrefabName + "(Clone)") != null)
			{
				CatPos = GameObject.Find (PlayerPrefabName + "(Clone)").transform.position;
				Destroy(GameObject.Find (PlayerPrefabName + "(Clone)"));
			}
			GameObject prefab = Resources.Load(this.PlayerFolder + PlayerBigPrefabName, typeof(GameObject)) as GameObject;
			Instantiate(prefab, CatPos, Quaternion.identity);
			GameData._BigStartTime = Time.time;
			if(GameObject.FindGameObjectWithTag("Big") != null)
				Destroy(GameObject.FindGameObjectWithTag("Big"));
			if(Cat_S_Id == 1 && EffectPrefabName != string.Empty)
			{
				GameObject changeEffect_B = Resources.Load(this.EffectFolder + EffectPrefabName, typeof(GameObject)) as GameObject;
				Instantiate(changeEffect_B, CatPos, Quaternion.identity);
				Cat_S_Id = 0;
			}
			else
			{
				GameObject changeEffect = Resources.Load(this.EffectFolder + "ChangeEffect", typeof(GameObject)) as GameObject;
				Instantiate(changeEffect, CatPos, Quaternion.identity);
			}
		}
		
		// Fires only within 0.1 s after _BigTime has elapsed, and never while the Big skill is
		// active. For example, with start 10 and _BigTime 5 it fires while Time.time is between 15
		// and 15.1. Setting CatId to 0 makes the next tick's first block spawn the normal form.
		if(GameData._N_Big == false && Time.time - GameData._BigStartTime > GameData._BigTime
		   && Time.time - GameData._BigStartTime < GameData._BigTime + 0.1f)
		{
			if(GameObject.Find (PlayerBigPrefabName + "(Clone)") != null)
			{
				CatPos = GameObject.Find (PlayerBigPrefabName + "(Clone)").transform.position;
				Destroy(GameObject.Find (PlayerBigPrefabName + "(Clone)"));
				CatId = 0;
			}
		}
		#endregion
		
		#region ShellEffect
		// Spawns the shell effect that matches the current form and replaces any other
		// Shell-tagged object. This and the effect spawns below expect a Player-tagged object to
		// exist.
		if(CatId == 0 && GameData._Shell == true && GameObject.Find("ShellEffect(Clone)") == null)
		{
			if(GameObject.FindGameObjectWithTag("Shell") != null)
				Destroy(GameObject.FindGameObjectWithTag("Shell"));
			GameObject prefab = Resources.Load("Prefabs/Effects/ShellEffect", typeof(GameObject)) as GameObject;
			Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		if(CatId == 1 && GameData._Shell == true && GameObject.Find("ShellEffect_B(Clone)") == null)
		{
			if(GameObject.FindGameObjectWithTag("Shell") != null)
				Destroy(GameObject.FindGameObjectWithTag("Shell"));
			GameObject prefab = Resources.Load("Prefabs/Effects/ShellEffect_B", typeof(GameObject)) as GameObject;
			Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		#endregion
		#region RunEffect
		// Any of the four running states shows the run effect for the current form.
		if(CatId == 0 && (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning))
		{
			if(GameObject.Find("RunEffect(Clone)") == null)
			{
				if(GameObject.FindGameObjectWithTag("Run") != null)
					Destroy(GameObject.FindGameObjectWithTag("Run"));
				GameObject prefab = Resources.Load("Prefabs/Effects/RunEffect", typeof(GameObject)) as GameObject;
				Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
			}
		}
		if(CatId == 1 && (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning))
		{
			if(GameObject.Find("RunEffect_B(Clone)") == null)
			{
				if(GameObject.FindGameObjectWithTag("Run") != null)
					Destroy(GameObject.FindGameObjectWithTag("Run"));
				GameObject prefab = Resources.Load("Prefabs/Effects/RunEffect_B", typeof(GameObject)) as GameObject;
				Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
			}
		}
		#endregion
		#region MagnetEffect
		// Starting the magnet effect also records MagnetStartTime.
		if(CatId == 0 && GameData._Magnet == true && GameObject.Find("MagnetEffect(Clone)") == null)
		{
			if(GameObject.FindGameObjectWithTag("Magnet") != null)
				Destroy(GameObject.FindGameObjectWithTag("Magnet"));
			GameObject prefab = Resources.Load("Prefabs/Effects/MagnetEffect", typeof(GameObject)) as GameObject;
			Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
			MagnetStartTime = Time.time;
		}
		if(CatId == 1 && GameData._Magnet == true && GameObject.Find("MagnetEffect_B(Clone)") == null)
		{
			if(GameObject.FindGameObjectWithTag("Magnet") != null)
				Destroy(GameObject.FindGameObjectWithTag("Magnet"));
			GameObject prefab = Resources.Load("Prefabs/Effects/MagnetEffect_B", typeof(GameObject)) as GameObject;
			Instantiate(prefab, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
			MagnetStartTime = Time.time;
		}
		#endregion

		// Removes leftover effects once neither the item version nor the skill version of that
		// state is active.
		if(GameData._Shell == false && GameData._N_Shell == false && GameObject.FindGameObjectWithTag("Shell") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("Shell"));
		}
		if(!GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNexgRunning
		   && !GameData._N_Running && GameObject.FindGameObjectWithTag("Run") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("Run"));
		}
		if(GameData._Magnet == false && GameData._N_Magnet == false && GameObject.FindGameObjectWithTag("Magnet") != null)
		{
			Destroy(GameObject.FindGameObjectWithTag("Magnet"));
		}
		
		#region run distance
		// A run state ends when the distance covered since _RunningStartMeters exceeds its target
		// plus bonuses, plus the pet's bonus when a pet exists. For example, start 100, item 200
		// and bonus 50 end it once _OnceDistance passes 350. In the normal form this starts a
		// no-enemy period.
		if(GameData._BeginRunning && GameData._Item_BeginRunDistance != 0 && pet == null
		   && GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_BeginRunDistance + GameData._RunningPlus)
		{
			GameData._Item_BeginRunDistance = 0;
			GameData._BeginRunning = false;
			if(CatId == 0)
			{
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
			BtnSkillLight = true;
		}
		if(GameData._BeginRunning && GameData._Item_BeginRunDistance != 0 && pet != null
		   && GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_BeginRunDistance + GameData._RunningPlus + pet.GetComponent<Pet>().RunDistancePlus)
		{
			GameData._Item_BeginRunDistance = 0;
			GameData._BeginRunning = false;
			if(CatId == 0)
			{
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
			BtnSkillLight = true;
		}
		// Ending the die-run marks the game lost, sets the player's bounciness to 0 and sets the
		// UpButton's flag to false. If PlayerBase.F_Die is set, CallLiveAgain is scheduled one
		// second later by name.
		if(GameData._DieRunning && GameData._Item_DieRunDistance != 0 && pet == null
		   && GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_DieRunDistance + GameData._RunningPlus)
		{
			GameData._Item_DieRunDistance = 0;
			GameData._DieRunning = false;
			GameData._GameLose = true;
			if(GameObject.FindGameObjectWithTag("Player") != null)
				GameObject.FindGameObjectWithTag("Player").collider.material.bounciness = 0;
			GameObject.Find("UpButton").GetComponent<up>().flag = false;
			if(PlayerBase.F_Die)
				Invoke("CallLiveAgain", 1f);
			BtnSkillLight = true;
		}
		if(GameData._DieRunning && GameData._Item_DieRunDistance != 0 && pet != null
		   && GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_DieRunDistance + GameData._RunningPlus + pet.GetComponent<Pet>().RunDistancePlus)
		{
			GameData._Item_DieRunDistance = 0;
			GameData._DieRunning = false;
			GameData._GameLose = true;
			if(GameObject.FindGameObjectWithTag("Player") != null)
				GameObject.FindGameObjectWithTag("Player").collider.material.bounciness = 0;
			GameObject.Find("UpButton").GetComponent<up>().flag = false;
			if(PlayerBase.F_Die)
				Invoke("CallLiveAgain", 1f);
			BtnSkillLight = true;
		}
		// The dead-next run and the plain run use their own lengths. Only the dead-next run adds
		// _RunningPlus.
		if(GameData._DeadNexgRunning
		   && GameData._OnceDistance - GameData._RunningStartMeters > GameData._Item_DeadNextRunningLong + GameData._RunningPlus)
		{
			GameData._DeadNexgRunning = false;
			if(CatId == 0)
			{
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
		}
		if(GameData._Running && GameData._OnceDistance - GameData._RunningStartMeters > GameData._RunningLong)
		{
			GameData._Running = false;
			if(CatId == 0)
			{
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
		}
		#endregion
		
		#region item time
		// Item timers are measured from their recorded start times. Ending one sets BtnSkillLight.
		if(GameData._Magnet && Time.time - GameData._MagnetStartTime > GameData._MagnetTime)
		{
			GameData._Magnet = false;
			BtnSkillLight = true;
		}
		if(GameData._Gold && Time.time - GameData._GoldStartTime > GameData._GoldTime)
		{
			GameData._Gold = false;
			BtnSkillLight = true;
		}
		if(GameData._Bad && Time.time - GameData._BadStartTime > GameData._BadTime)
		{
			GameData._Bad = false;
			BtnSkillLight = true;
		}
		#endregion
		
		#region player skill
		// Every skill below starts only when its flag is up and its start time is still 0 (as left
		// by StartPlayerSkill), and only outside begin-run, dead-next and no-enemy periods. Big
		// sets both form IDs to 1, so the next tick's swap spawns the big form with the skill
		// effect.
		if(!GameData._BeginRunning && !GameData._DeadNexgRunning && !GameData._NoEnemys
		   && GameData._N_Big && GameData._N_BigStartTime == 0)
		{
			GameData._BigTime = 0;
			StartCoroutine("WaitSomeTime");
			GameData._N_BigTime = UseTime;
			GameData._N_BigStartTime = Time.time;
			Cat_S_Id = 1;
			CatId = 1;
		}
		// On expiry, the start time is reset to 0 and the cooldown is started. With DoingPause
		// set, the return postpones this and ends the tick.
		if(GameData._N_Big && Time.time - GameData._N_BigStartTime > GameData._N_BigTime)
		{
			if(DoingPause)
				return;
			GameData._N_Big = false;
			CatId = 0;
			GameData._N_BigStartTime = 0;
			ButtonManager.getInstance().BeginCD();
		}
		
		// Starting the Run skill zeroes _RunningLong, so a plain run in progress reaches its end
		// check at once.
		if(!GameData._BeginRunning && !GameData._DeadNexgRunning && !GameData._NoEnemys
		   && GameData._N_Running && GameData._N_RunStartTime == 0)
		{
			GameData._RunningLong = 0;
			StartCoroutine("WaitSomeTime");
			GameData._N_RunTime = UseTime;
			GameData._N_RunStartTime = Time.time;
			GameObject changeEffect = Resources.Load(this.EffectFolder + EffectMaiMen, typeof(GameObject)) as GameObject;
			Instantiate(changeEffect, CatPos, Quaternion.identity);
			if(CatId == 0)
			{
				if(GameObject.FindGameObjectWithTag("Run") != null)
					Destroy(GameObject.FindGameObjectWithTag("Run"));
				GameObject skillEffect = Resources.Load(this.EffectFolder + EffectBigPrefabName, typeof(GameObject)) as GameObject;
				Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
			}
			if(CatId == 1)
			{
				if(GameObject.FindGameObjectWithTag("Run") != null)
					Destroy(GameObject.FindGameObjectWithTag("Run"));
				GameObject skillEffect = Resources.Load(this.EffectFolder + EffectBigPrefabName, typeof(GameObject)) as GameObject;
				Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
			}
		}
		// Keeps the Run skill's effect matched to the current form while the skill lasts.
		if(GameData._N_Running && CatId == 0 && GameObject.Find(EffectPrefabName + "(Clone)") == null)
		{
			if(GameObject.FindGameObjectWithTag("Run") != null)
				Destroy(GameObject.FindGameObjectWithTag("Run"));
			GameObject skillEffect = Resources.Load(this.EffectFolder + EffectPrefabName, typeof(GameObject)) as GameObject;
			Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		if(GameData._N_Running && CatId == 1 && GameObject.Find(EffectBigPrefabName + "(Clone)") == null)
		{
			if(GameObject.FindGameObjectWithTag("Run") != null)
				Destroy(GameObject.FindGameObjectWithTag("Run"));
			GameObject skillEffect = Resources.Load(this.EffectFolder + EffectBigPrefabName, typeof(GameObject)) as GameObject;
			Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		if(GameData._N_Running && Time.time - GameData._N_RunStartTime > GameData._N_RunTime)
		{
			if(DoingPause)
				return;
			GameData._N_Running = false;
			GameData._N_RunStartTime = 0;
			if(GameObject.FindGameObjectWithTag("Run") != null)
				Destroy(GameObject.FindGameObjectWithTag("Run"));
			ButtonManager.getInstance().BeginCD();
			if(CatId == 0)
			{
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
		}
		
		// Clears the item shell first, so the item's shell effect is not spawned again while the
		// skill shell lasts.
		if(!GameData._BeginRunning && !GameData._DeadNexgRunning && !GameData._NoEnemys
		   && GameData._N_Shell && GameData._N_ShellStartTime == 0)
		{
			GameData._Shell = false;
			if(GameObject.FindGameObjectWithTag("Shell") != null)
				Destroy(GameObject.FindGameObjectWithTag("Shell"));
			StartCoroutine("WaitSomeTime");
			GameData._N_ShellTime = UseTime;
			GameData._N_ShellStartTime = Time.time;
			GameObject changeEffect = Resources.Load(this.EffectFolder + EffectMaiMen, typeof(GameObject)) as GameObject;
			Instantiate(changeEffect, CatPos, Quaternion.identity);
			GameObject skillEffect = null;
			if(CatId == 0)
				skillEffect = Resources.Load(this.EffectFolder + EffectPrefabName, typeof(GameObject)) as GameObject;
			if(CatId == 1)
				skillEffect = Resources.Load(this.EffectFolder + EffectBigPrefabName, typeof(GameObject)) as GameObject;
			Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		if(CatId == 0 && GameData._N_Shell && GameObject.Find(EffectPrefabName + "(Clone)") == null)
		{
			if(GameObject.FindGameObjectWithTag("Shell") != null)
				Destroy(GameObject.FindGameObjectWithTag("Shell"));
			GameObject skillEffect = Resources.Load(this.EffectFolder + EffectPrefabName, typeof(GameObject)) as GameObject;
			Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		if(CatId == 1 && GameData._N_Shell && GameObject.Find(EffectBigPrefabName + "(Clone)") == null)
		{
			if(GameObject.FindGameObjectWithTag("Shell") != null)
				Destroy(GameObject.FindGameObjectWithTag("Shell"));
			GameObject skillEffect = Resources.Load(this.EffectFolder + EffectBigPrefabName, typeof(GameObject)) as GameObject;
			Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		if(GameData._N_Shell && Time.time - GameData._N_ShellStartTime > GameData._N_ShellTime)
		{
			if(DoingPause)
				return;
			GameData._N_Shell = false;
			if(GameObject.FindGameObjectWithTag("Shell") != null)
				Destroy(GameObject.FindGameObjectWithTag("Shell"));
			GameData._N_ShellStartTime = 0;
			ButtonManager.getInstance().BeginCD();
		}
		
		// The Magnet skill uses the shared _MagnetTime as its duration, while _Magnet is cleared
		// so the item magnet timer does not also apply.
		if(!GameData._BeginRunning && !GameData._DeadNexgRunning && !GameData._NoEnemys
		   && GameData._N_Magnet && GameData._N_MagnetStartTime == 0)
		{
			GameData._Magnet = false;
			StartCoroutine("WaitSomeTime");
			GameData._MagnetTime = UseTime;
			GameData._N_MagnetStartTime = Time.time;
			GameObject changeEffect = Resources.Load(this.EffectFolder + EffectMaiMen, typeof(GameObject)) as GameObject;
			Instantiate(changeEffect, CatPos, Quaternion.identity);
			GameObject skillEffect = null;
			if(CatId == 0)
				skillEffect = Resources.Load(this.EffectFolder + EffectPrefabName, typeof(GameObject)) as GameObject;
			if(CatId == 1)
				skillEffect = Resources.Load(this.EffectFolder + EffectBigPrefabName, typeof(GameObject)) as GameObject;
			Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
		}
		// When the form changes during the Magnet skill, the other form's effect is destroyed and
		// the matching one spawned.
		if(GameData._N_Magnet)
		{
			if(CatId == 0 && GameObject.Find(EffectBigPrefabName + "(Clone)") != null)
			{
				Destroy(GameObject.Find(EffectBigPrefabName + "(Clone)"));
				GameObject skillEffect = Resources.Load(this.EffectFolder + EffectPrefabName, typeof(GameObject)) as GameObject;
				Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
			}
			if(CatId == 1 && GameObject.Find(EffectPrefabName + "(Clone)") != null)
			{
				Destroy(GameObject.Find(EffectPrefabName + "(Clone)"));
				GameObject skillEffect = Resources.Load(this.EffectFolder + EffectBigPrefabName, typeof(GameObject)) as GameObject;
				Instantiate(skillEffect, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
			}
		}
		if(GameData._N_Magnet && Time.time - GameData._N_MagnetStartTime > GameData._MagnetTime)
		{
			if(DoingPause)
				return;
			GameData._N_Magnet = false;
			if(GameObject.FindGameObjectWithTag("Magnet") != null)
				Destroy(GameObject.FindGameObjectWithTag("Magnet"));
			GameData._N_MagnetStartTime = 0;
			ButtonManager.getInstance().BeginCD();
		}
		
		// Gold and Bad zero each other's durations when either starts.
		if(!GameData._BeginRunning && !GameData._DeadNexgRunning && !GameData._NoEnemys
		   && GameData._N_Gold && GameData._N_GoldStartTime == 0)
		{
			GameData._GoldTime = 0;
			GameData._BadTime = 0;
			StartCoroutine("WaitSomeTime");
			GameData._GoldTime = UseTime;
			GameData._N_GoldStartTime = Time.time;
			GameObject changeEffect = Resources.Load(this.EffectFolder + EffectMaiMen, typeof(GameObject)) as GameObject;
			Instantiate(changeEffect, CatPos, Quaternion.identity);
		}
		if(GameData._N_Gold && Time.time - GameData._N_GoldStartTime > GameData._GoldTime)
		{
			if(DoingPause)
				return;
			GameData._N_Gold = false;
			GameData._N_GoldStartTime = 0;
			ButtonManager.getInstance().BeginCD();
		}
		
		if(!GameData._BeginRunning && !GameData._DeadNexgRunning && !GameData._NoEnemys
		   && GameData._N_Bad && GameData._N_BadStartTime == 0)
		{
			GameData._GoldTime = 0;
			GameData._BadTime = 0;
			StartCoroutine("WaitSomeTime");
			GameData._BadTime = UseTime;
			GameData._N_BadStartTime = Time.time;
			GameObject changeEffect = Resources.Load(this.EffectFolder + EffectMaiMen, typeof(GameObject)) as GameObject;
			Instantiate(changeEffect, CatPos, Quaternion.identity);
		}
		if(GameData._N_Bad && Time.time - GameData._N_BadStartTime > GameData._BadTime)
		{
			if(DoingPause)
				return;
			GameData._N_Bad = false;
			GameData._N_BadStartTime = 0;
			ButtonManager.getInstance().BeginCD();
		}
		
		// Hide has no running-state gate. It forces the normal form and zeroes _MagnetTime.
		if(GameData._N_Hide && GameData._N_HideStartTime == 0)
		{
			GameData._MagnetTime = 0;
			GameObject changeEffect = Resources.Load(this.EffectFolder + EffectMaiMen, typeof(GameObject)) as GameObject;
			Instantiate(changeEffect, CatPos, Quaternion.identity);
			GameData._N_HideStartTime = Time.time;
			GameData._N_HideTime = UseTime;
			CatId = 0;
		}
		// The log line comes before the DoingPause check, so it prints on every tick the expiry is
		// held back.
		if(GameData._N_Hide && Time.time - GameData._N_HideStartTime > GameData._N_HideTime)
		{
			Debug.Log("stop hide ......................................!!!");
			if(DoingPause)
				return;
			GameData._N_Hide = false;
			GameData._N_HideStartTime = 0;
			ButtonManager.getInstance().BeginCD();
		}
		#endregion
		
		// While any running, hide or no-enemy state is active, the skill button is disabled and
		// BtnSkillLight is cleared on every tick.
		if(GameData._Running || GameData._DieRunning || GameData._DeadNexgRunning || GameData._BeginRunning
		   || GameData._N_Running || GameData._N_Hide || GameData._NoEnemys)
		{
			BtnSkillLight = false;
			ButtonManager.getInstance().SetSkillButtonEnable(false);
		}
	}
	
	public bool _HasDieRunning1;
	/// <summary>
	/// Set true in the tick a distance or time state ends; any blocking state active at the end of
	/// that tick clears it again.
	/// </summary>
	public static bool BtnSkillLight = false;
	
	#region time event
	/// <summary>
	/// Maps the configured SkillType onto its GameData flag. The zero start time is what
	/// FixedUpdate's start blocks look for. An unknown type does nothing.
	/// </summary>
	public static void StartPlayerSkill()
	{
		switch(SkillType)
		{
			case "Big":
				GameData._N_Big = true;
				GameData._N_BigStartTime = 0;
				break;
			case "Gold":
				GameData._N_Gold = true;
				GameData._N_GoldStartTime = 0;
				break;
			case "Magnet":
				GameData._N_Magnet = true;
				GameData._N_MagnetStartTime = 0;
				break;
			case "Run":
				GameData._N_Running = true;
				GameData._N_RunStartTime = 0;
				break;
			case "Shell":
				GameData._N_Shell = true;
				GameData._N_ShellStartTime = 0;
				break;
			case "Bad":
				GameData._N_Bad = true;
				GameData._N_BadStartTime = 0;
				break;
			case "Hide":
				GameData._N_Hide = true;
				GameData._N_HideStartTime = 0;
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// A dead-next player item that has not been used yet is preferred: it clears F_Die, so the
	/// revive board is skipped and the next FixedUpdate swaps in the new player. Otherwise a set
	/// F_Die opens the revive board.
	/// </summary>
	void CallLiveAgain()
	{
		if(GameData._Item_DeadNextPlayerID != 0 && !GameData._HasDeadNextRunning)
		{
			PlayerBase.F_Die = false;
			DeadNextFlag = true;
		}
		if(PlayerBase.F_Die == true)
		{
			PlayerBase.F_Die = false;
			ReviveManager.getInstance().Show(true);
		}
	}
	public float StartTime1;
	public float StartTime2;
	public float StartTime3;
	public float StartTime4;
	public float RStartTime;
	public int RunCount;
	#endregion 
	/// <summary>
	/// Distance counts 12 points per unit, and the run's mark is scaled by one plus the summed
	/// bonuses. For example, distance 100, mark 500 and bonuses summing to 1 give 1200 + 1000 =
	/// 2200. The cast drops any fraction.
	/// </summary>
	public static int CalculateGameTotalMark()
	{
		return (int)(GameData._OnceDistance * 12 
		             + GameData._OnceGameMark * (1 + GameData._StartMarkPlus + GameData._PetMarkPlus + GameData._Item_MarkPlus));
	}
	/// <summary>
	/// Gold is a tenth of the run's mark, scaled by one plus the summed gold bonuses. For example,
	/// mark 500 with bonuses summing to 0 gives 50.
	/// </summary>
	public static int CalculateGameTotalGolds()
	{
		return (int)((GameData._OnceGameMark/10) 
		             * (1 + GameData._GoldPlus + GameData._PetGoldPlus + GameData._Item_GoldPlus + GameData._Item_MonsterGoldPlus));
	}
	
	#region talk
	/// <summary>
	/// Waits half a second and then ends. StartCoroutine returns to FixedUpdate at once, so the
	/// steps after each call run in the same tick.
	/// </summary>
	private IEnumerator WaitSomeTime()
	{
		yield return new WaitForSeconds(0.5f);
	}
	#endregion
}
