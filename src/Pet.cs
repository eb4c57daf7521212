/*
 * Holds a pet's bonus values and makes the pet follow the player's height while leaving a snow
 * trail. FixedUpdate does nothing until the opening animation has finished and the game has
 * started. It also waits while the game is paused or die-paused, while the revive or balance board
 * is shown, and for the first 0.2 s after Start. After that, Init loads the stats once from
 * GlobalConfigData._Pets by ID, and the pet eases toward GameData._NowTrans vertically.
 */
using UnityEngine;

public class Pet : MonoBehaviour {

	public float RunDistancePlus = 0;
	public float ShellTimePlus = 0;
	public float MagnetTimePlus = 0;
	public float GoldTimePlus = 0;
	public float BigTimePlus = 0;
	public float GoldPlus = 0;
	public float StarMarkPlus = 0;
	public float BreadMarkPlus = 0;
	public float EnemyMarkPlus = 0;
	public float StartMarkPlus = 0;
	public float BadTimePlus = 0;
	public int   ID;
	public string Name = string.Empty; 
	public string PrefabName = string.Empty;
	public float Speed = 2.0f;

	public float StartTime;
	public float StartTime1;

	public bool HasInit;

	GameObject Tail;

	void Start () {
		// StartTime gates the 0.2 s warm-up, and StartTime1 times the trail spawns.
		StartTime = Time.time;
		StartTime1 = Time.time;

		Tail =  (GameObject)Resources.Load("Prefabs/Effects/Snow", typeof(GameObject));
	}


	void FixedUpdate () {
	

		if (! Loop._HasBeginAnim) {
			return;
		}

		if (! GameData._GameStart) {
			return;
		}
	
		if (GameData._GamePause) {
			return;
		}



		if (GameData._GameDiePause) {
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

		if (Time.time - StartTime < 0.2f) {
			return;
		}

		Init();

		if (GameData._NowTrans != null) {
			// The pet closes 4 × fixedDeltaTime of the vertical gap each step. For example, a gap
			// of 1 with a 0.02 s step moves it 0.08, so it approaches the target without
			// overshooting.
			gameObject.transform.position += new Vector3 (0, (GameData._NowTrans.position.y - gameObject.transform.position.y)
			                                               * 4 * Time.fixedDeltaTime, 0);
		}

	    // A new threshold is drawn on every step, so a trail piece spawns on the first step whose
	    // draw is below the time elapsed since the last spawn.
	    float mintime = Random.Range(GlobalConfigData._GlobalSetting.TailMinTime,GlobalConfigData._GlobalSetting.TailMaxTime);

		if (Time.time - StartTime1 > mintime && GameData._GameStart ) {
			StartTime1 = Time.time;

			// The trail piece is placed 0.5 units along +z from the pet.
			Instantiate (Tail, gameObject.transform.position + Vector3.forward * 0.5f, Quaternion.identity);
		}
	}


	void Init() {

		// HasInit is set even when no pet matches ID. In that case the fields keep their defaults
		// and GameData's pet bonuses are not written.
		if (! HasInit) {
			HasInit = true;
			foreach (GlobalConfigData.Pet _Pet in GlobalConfigData._Pets) {
				if (_Pet.ID == ID) {
					PrefabName = _Pet.PrefabName;
					RunDistancePlus = _Pet.RunDistancePlus;
					ShellTimePlus = _Pet.ShellTimePlus;
					MagnetTimePlus = _Pet.MagnetTimePlus;
					GoldTimePlus = _Pet.GoldTimePlus;
					BadTimePlus = _Pet.BadTimePlus;
					BigTimePlus = _Pet.BigTimePlus;
					GoldPlus = _Pet.GoldPlus;
					BreadMarkPlus = _Pet.BreadMarkPlus;
					StarMarkPlus = _Pet.StarMarkPlus;
					StartMarkPlus = _Pet.StartMarkPlus;
					EnemyMarkPlus = _Pet.EnemyMarkPlus;
					// The start-mark and gold bonuses are copied into GameData, where other code
					// can read them.
					GameData._PetMarkPlus = StartMarkPlus;
					GameData._PetGoldPlus = GoldPlus;
					break;
				}
			}
		}
	}




}
