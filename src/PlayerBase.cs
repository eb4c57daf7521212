/*
 * Drives the player each physics step from global flags in GameData and Loop. It freezes the body
 * and animations on pause or death-pause. On resume it pushes every active effect's start time
 * forward by the paused span. It also applies items, treats leaving the vertical band as death,
 * schedules revival, tilts the child sprite by vertical speed, and during any running mode holds
 * the body kinematic, centers it, then jitters it. The static fields are shared with the static
 * LiveAgain and RecodeEatCount, so Start must run first to set mySelf.
 */
using UnityEngine;

public class PlayerBase : MonoBehaviour
{
	public string Name = string.Empty;
    public int ID;
    public int Level;

    private GameObject uplimit;
    private GameObject upbutton;

    /// <summary>
    /// Set every step: true only when ZeroYPoint is above 0 and no running mode is active; it picks
    /// roll over idle clips and gates the big-form rolling eat counts.
    /// </summary>
    public static bool CanRotation = false;
    /// <summary>
    /// Last y at which vertical speed was under 0.1 while the player was above -2.
    /// </summary>
    public static float ZeroYPoint = 0;
	
	public static Vector3 RecodeVelocity = Vector3.zero;
	/// <summary>
	/// Stays false while centering during a running mode, turns true 0.3 s after centering ends,
	/// and is cleared when gravity is restored after running.
	/// </summary>
	public static bool ShakeFlag = false;

    /// <summary>
    /// Set when the player leaves the vertical band; Start and CallLiveAgain clear it.
    /// </summary>
    public static bool F_Die = false;
	
    private GameObject Pet;

    private float StartTime;
    private float Velocity0;
    private float Velocity1;
	
	/// <summary>
	/// Alpha state for Flashing, flipped on each call; a FlashingStartTime of 0 means no flash
	/// cycle has started.
	/// </summary>
	public bool FlashingFlag = true;
	public float FlashingStartTime;
	
	/// <summary>
	/// Latch so the pause setup runs once per pause; PausePos is where the body is held meanwhile.
	/// </summary>
	public bool Paused = false;
	public Vector3 PausePos = Vector3.zero;
	/// <summary>
	/// Set in Start; the static LiveAgain reads it.
	/// </summary>
	public static GameObject mySelf = null;
	
	private string EffectFolder = "Prefabs/Effects/";
	
	public Vector3 ColliderSize = Vector3.zero;
	public Vector3 ColliderCenter = Vector3.zero;
	public GameObject _Collider;
	
    void Start()
    {
        StartTime = Time.time;
        F_Die = false;
        uplimit = GameObject.Find("UpLimit");
        upbutton = GameObject.Find("UpButton");
        Pet = GameObject.FindGameObjectWithTag("Pet");
		
		mySelf = gameObject;
		GameData._NowTrans = gameObject.transform;
		
		// Saved so the BoxCollider size can be restored when a running mode ends.
		ColliderSize = gameObject.collider.bounds.size;
		ColliderCenter = gameObject.collider.bounds.center;
    }
	
	public float tempTime;
	public bool F_CallLiveAgain = false;
	
	public bool RunOnce;
	
	/// <summary>
	/// DieFlag, GamePause and GameDiePause only mirror the static flags each step.
	/// </summary>
	public bool DieFlag;
	
	public float RunCenterTime;
	
	public bool GamePause;
	public bool GameDiePause;
	void FixedUpdate()
    {
		DieFlag = F_Die;
		GamePause = GameData._GamePause;
		GameDiePause = GameData._GameDiePause;
        // Before the game starts, gravity stays off and nothing else runs.
        if (!GameData._GameStart)
        {
            gameObject.rigidbody.useGravity = false;
            return;
        }
        gameObject.rigidbody.useGravity = true;
        if (GameData._GameLose)
        {

        }
        else
        {
            // Bounciness follows the up component each step until loss, when it is forced to 0.
            gameObject.collider.material.bounciness = GameObject.Find("UpButton").GetComponent<up>().Bounciness;
        }
		
		if(!Loop._HasBeginAnim)
		{
			return;
		}
		
		
		// First step of either pause: record the start time, stop the body, freeze the current
		// clip, and return so holding starts next step.
		if(GameData._GamePause || GameData._GameDiePause)
		{
			if(!Paused)
			{
				Paused = true;
				GameData._PauseStartTime = Time.time;
				Loop.DoingPause = true;
				
				PausePos = gameObject.transform.position;
				// Velocity is only cleared while the body is still simulated.
				if(!gameObject.rigidbody.isKinematic)
				{
					gameObject.rigidbody.velocity = Vector3.zero;
				}
				
				if(CanRotation)
				{
					if(Loop.CatId == 0)
						gameObject.animation[Loop.PlayerPrefabName + "_roll"].speed = 0.0f;
					else
						gameObject.animation[Loop.PlayerBigPrefabName + "_roll"].speed = 0.0f;
				}
				else
				{
					if(Loop.CatId == 0)
						gameObject.animation[Loop.PlayerPrefabName + "_idle"].speed = 0.0f;
					else
						gameObject.animation[Loop.PlayerBigPrefabName + "_idle"].speed = 0.0f;
				}
				return;
			}
		}
		
		// While paused, the body is held kinematic at PausePos every step.
		if(GameData._GamePause)
		{
			gameObject.rigidbody.isKinematic = true;
			gameObject.rigidbody.useGravity = false;
			gameObject.transform.position = PausePos;
			return;
		}
		
		if(GameData._GameDiePause)
		{
			gameObject.rigidbody.isKinematic = true;
			gameObject.rigidbody.useGravity = false;
			gameObject.transform.position = PausePos;
			return;
		}
		
		if(!GameData._GamePause && !GameData._GameDiePause)
		{
			gameObject.rigidbody.isKinematic = false;
			gameObject.rigidbody.useGravity = true;
		}
		
		if(!GameData._GamePause || !GameData._GameDiePause)
		{
			// First unpaused step. Paused is cleared even when the revive board is showing, and in
			// that case no timers are shifted.
			if(Paused)
			{
				Paused = false;
				if(!ReviveManager.getInstance().m_Board.gameObject.activeSelf)
				{
				UnityEngine.Debug.Log("stop pause ................................!!!");
				// Example: pause began at 10.0 and ended at 13.5, so _PauseTime is 3.5. A magnet
				// started at 8.0 now counts from 11.5, and its remaining time is kept.
				GameData._PauseTime = Time.time - GameData._PauseStartTime;
				if(Loop.CatId == 1)
				{
					GameData._BigStartTime += GameData._PauseTime;
				}
				
				if(GameData._Shell)
				{
					GameData._ShellStartTime += GameData._PauseTime;
				}
				
				if(GameData._Magnet)
				{
					GameData._MagnetStartTime += GameData._PauseTime;
				}
				
				if(GameData._Gold)
				{
					GameData._GoldStartTime += GameData._PauseTime;
				}
				
				if(GameData._Bad)
				{
					GameData._BadStartTime += GameData._PauseTime;
				}
				
				if(GameData._N_Running)
				{
					GameData._N_RunStartTime += GameData._PauseTime;
				}
				
				if(GameData._N_Shell)
				{
					GameData._N_ShellStartTime += GameData._PauseTime;
				}
				
				if(GameData._N_Magnet)
				{
					GameData._N_MagnetStartTime += GameData._PauseTime;
				}
				
				if(GameData._N_Hide)
				{
					GameData._N_HideStartTime += GameData._PauseTime;
				}
				
				if(GameData._N_Big)
				{
					GameData._N_BigStartTime += GameData._PauseTime;
				}
				
				if(GameData._N_Gold)
				{
					GameData._N_GoldStartTime += GameData._PauseTime;
				}
				
				if(GameData._N_Bad)
				{
					GameData._N_BadStartTime += GameData._PauseTime;
				}
				
				GameData._PauseStartTime = 0;
				GameData._PauseTime = 0;
				Loop.DoingPause = false;
				
				if(CanRotation)
				{
					if(Loop.CatId == 0)
						gameObject.animation[Loop.PlayerPrefabName + "_roll"].speed = 1f;
					else
						gameObject.animation[Loop.PlayerBigPrefabName + "_roll"].speed = 1f;
				}
				else
				{
					if(Loop.CatId == 0)
						gameObject.animation[Loop.PlayerPrefabName + "_idle"].speed = 1f;
					else
						gameObject.animation[Loop.PlayerBigPrefabName + "_idle"].speed = 1f;
				}
				
				}
			}
			
		}
		
		// Starts the begin-run item; this repeats each step while _BeginRunning stays false.
		if(GameData._Item_BeginRunDistance != 0 &&  !GameData._BeginRunning)
		{
			GameData.Running(GameData.RUNNING_TYPE.BEGIN_RUNNING);
			
			ButtonManager.getInstance().SetSkillButtonEnable(false);
			
			FightUiManager.getInstance().UsedItem(GameData._Item_BeginRunDistance_ID);
		}
		
		if(GameData._Item_Shell)
		{
			// Clearing the item flag makes the shell apply once.
			GameData._Item_Shell = false;
			GameData._Shell = true;
			
			FightUiManager.getInstance().UsedItem(GameData._Item_Shell_ID);
		}
		
        // Leaving y between -4.5 and 4.5 is death; the body is parked at x -20 with gravity off.
        if (gameObject.transform.position.y > 4.5f || gameObject.transform.position.y < -4.5f)
        {
            F_Die = true;
            gameObject.transform.position = new Vector3(-20, 0, 0);
            gameObject.rigidbody.useGravity = false;
        }

        // Runs every step while dead until a death-pause begins.
        if (F_Die && !GameData._GameDiePause)
        {
			ButtonManager.getInstance().SetSkillButtonEnable(false);
			
            GameData._GameLose = true;
            gameObject.collider.material.bounciness = 0;
            GameObject.Find("UpButton").GetComponent<up>().flag = false;

            // F_CallLiveAgain latches, so only one revive check is scheduled, one second later,
            // and only when not running and no die-run item is held.
            if (!GameData._Running && !GameData._GameDiePause && GameData._Item_DieRunDistance == 0 && !F_CallLiveAgain)
            {
                F_CallLiveAgain = true;
                Invoke("CallLiveAgain", 1.0f);
            }
			else
			if(!GameData._GameDiePause && GameData._Item_DieRunDistance != 0)
			{
				// A die-run item instead drops to the small form and starts a die run.
				Loop.CatId = 0;
				GameData.Running(GameData.RUNNING_TYPE.DIE_RUNNING);
				
				ButtonManager.getInstance().SetSkillButtonEnable(false);
				
				FightUiManager.getInstance().UsedItem(GameData._Item_DieRunDistance_ID);
			}
        }
		
		// Whenever gravity was left off and no running mode is active, gravity is restored and an
		// enemy-free window starts.
		if(!GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNexgRunning && !GameData._N_Running)
		{
			if(!gameObject.rigidbody.useGravity)
			{
				gameObject.rigidbody.useGravity = true;
				ShakeFlag = false;
				
				GameData._NoEnemys = true;
				GameData._NoEnemysStartTime = Time.time;
			}
		}
		
		if(!GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNexgRunning && !GameData._N_Running)
		{
			gameObject.GetComponent<BoxCollider>().size = ColliderSize;
		}
		
		// During the enemy-free window, alpha toggles every 0.2 s; if _NoEnemysTime were 3, that
		// gives about 15 toggles.
		if(GameData._NoEnemys && Time.time - GameData._NoEnemysStartTime <= GameData._NoEnemysTime)
		{
			if(FlashingStartTime == 0)
			{
				FlashingStartTime = Time.time;
			}
			
			if(FlashingStartTime != 0 && Time.time - FlashingStartTime > 0.2f)
			{	
				FlashingStartTime = Time.time;
				Flashing();
			}
		}
		
		// Forcing FlashingFlag true first makes this last Flashing call leave the sprites opaque.
		if(GameData._NoEnemys && Time.time - GameData._NoEnemysStartTime > GameData._NoEnemysTime)
		{
			FlashingFlag = true;
			Flashing();
			
			Loop.BtnSkillLight = true; 
			GameData._NoEnemys = false;
			FlashingStartTime = 0;
		}
		
		// The big form (CatId 1) cancels the enemy-free window every step and stays opaque.
		if(Loop.CatId == 1)
		{
			FlashingFlag = true;
			Flashing();
			GameData._NoEnemys = false;
			FlashingStartTime = 0;
		}
		
        if (Mathf.Abs(gameObject.rigidbody.velocity.y) < 0.1f)
        {
            if (gameObject.transform.position.y > -2)
            {
                ZeroYPoint = gameObject.transform.position.y;
            }
        }
        // Tilt is twice the vertical speed in degrees, clamped to ±25: a speed of 8 gives 16, and
        // a speed of 15 gives 30, clamped to 25.
        float tempZ = gameObject.rigidbody.velocity.y * 2f;
        if (tempZ > 25f) tempZ = 25f;
        if (tempZ < -25f) tempZ = -25f;

        // Needs a child named SuperMan1; hero is dereferenced below.
        Transform hero = gameObject.transform.FindChild("SuperMan1");
		
		if (GameData._Running  || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning || GameData._N_Running)
		{
			tempZ = 0.0f;
		}

        hero.eulerAngles = new Vector3(0, 0, tempZ);

        if (ZeroYPoint > 0 &&  !GameData._Running  && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNexgRunning && !GameData._N_Running)
        {
            CanRotation = true;
        }
        else
        {
            CanRotation = false;
        }

        GameData._NowTrans = gameObject.transform;

        // Publishes the velocity to Loop every step.
        GameObject.Find("Manager").GetComponent<Loop>().CatVelocity = gameObject.rigidbody.velocity;
		
		if(GameData._Running  || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning || GameData._N_Running)
		{
			gameObject.rigidbody.useGravity = false;
			gameObject.rigidbody.isKinematic = true;
			
			// In running modes the collider is stretched to 6.33 in y, and the physics body is
			// moved only by this code.
			gameObject.GetComponent<BoxCollider>().size = new Vector3(ColliderSize.x, 6.33f, ColliderSize.z);
			
			
			if(!ShakeFlag)
			{
				// Centering closes 10·dt of the offset per step; with dt 0.02, y 1.0 goes to 0.8,
				// then 0.64. The return skips shaking and hiding until within 0.15.
				if(Mathf.Abs(gameObject.transform.position.y) > 0.15f)
				{
					UnityEngine.Debug.Log("Move to center........................................");
					gameObject.transform.position += new Vector3(0, (0 - gameObject.transform.position.y) * Time.fixedDeltaTime * 10, 0);
					RunCenterTime = Time.time;
					return;
				}
			}
			
			// RunCenterTime marks the last centering step, so shaking waits 0.3 s after centering
			// ends.
			if(!ShakeFlag && Time.time - RunCenterTime > 0.3f)
			{
				ShakeFlag = true;
			}
			
			if(ShakeFlag)
			{
				UnityEngine.Debug.Log("shaking ...........................................");
				// Eases toward a random target within ±0.4 at 8·dt per step.
				float tempY = UnityEngine.Random.Range(-0.4f, 0.4f);
				gameObject.transform.position += new Vector3(0, (tempY - gameObject.transform.position.y) * Time.fixedDeltaTime * 8, 0);
			}
		}
		
		// Hiding and unhiding wait out the enemy-free window so they do not override its flashing.
		if(GameData._N_Hide && !GameData._NoEnemys)
		{
			Hiding();
		}
		
		if(!GameData._N_Hide && !GameData._NoEnemys)
		{
			UnHide();
		}
			
    } // FixedUpdate

    /// <summary>
    /// Ground contact tells the up component it is grounded and starts the roll clip for the
    /// current form, if rolling is allowed and the clip exists.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Ground")
        {
            GameObject.Find("UpButton").GetComponent<up>().ground = true;

            if (CanRotation)
            {
				if (Loop.CatId == 0 && animation[Loop.PlayerPrefabName + "_roll"] != null)
               		animation.Play(Loop.PlayerPrefabName + "_roll");

				if (Loop.CatId == 1 && animation[Loop.PlayerBigPrefabName + "_roll"] != null)
               	 	animation.Play(Loop.PlayerBigPrefabName + "_roll");
            }
        }
    }
	
	/// <summary>
	/// Returns to the idle clip of the current form.
	/// </summary>
	void RotationFinished()
	{
		if (Loop.CatId == 0)
		{
			gameObject.animation.Play(Loop.PlayerPrefabName + "_idle");
		}
        else
		{
			gameObject.animation.Play(Loop.PlayerBigPrefabName + "_idle");
		}
	}

    /// <summary>
    /// Counts eaten sprites by ID. Enemies add to the total and the per-ID enemy table; anything
    /// else goes to the tool table. The big rolling counters take any type, tools included.
    /// </summary>
    public static void RecodeEatCount(GameObject G_Sprite)
    {
        if (G_Sprite.GetComponent<GameSprite>().ActorType == "Enemy")
        {
            GameData._OnceEatAllEnemysCount++;
            if (GameData._EatSpecialEnemysCount.ContainsKey(G_Sprite.GetComponent<GameSprite>().ID))
            {
                GameData._EatSpecialEnemysCount[G_Sprite.GetComponent<GameSprite>().ID]++;
            }
            else
            {
                GameData._EatSpecialEnemysCount.Add(G_Sprite.GetComponent<GameSprite>().ID, 1);
            }
        }
        else
        {
            if (GameData._EatSpecialToolsCount.ContainsKey(G_Sprite.GetComponent<GameSprite>().ID))
            {
                GameData._EatSpecialToolsCount[G_Sprite.GetComponent<GameSprite>().ID]++;
            }
            else
            {
                GameData._EatSpecialToolsCount.Add(G_Sprite.GetComponent<GameSprite>().ID, 1);
            }
        }

        if (Loop.CatId == 1 && CanRotation)
        {
            GameData._BigRotationEatAllEnemysCount++;
            if (GameData._BigRotationEatEnemysCount.ContainsKey(G_Sprite.GetComponent<GameSprite>().ID))
            {
                GameData._BigRotationEatEnemysCount[G_Sprite.GetComponent<GameSprite>().ID]++;
            }
            else
            {
                GameData._BigRotationEatEnemysCount.Add(G_Sprite.GetComponent<GameSprite>().ID, 1);
            }
        }
    }

    /// <summary>
    /// Applies alpha from the current flag (1 or 0.4), then flips the flag, so successive calls
    /// alternate.
    /// </summary>
    void Flashing()
    {
		tk2dSprite[] Sprites = gameObject.GetComponentsInChildren<tk2dSprite>();
		foreach(tk2dSprite Sprite in Sprites)
		{
			if(FlashingFlag)
			{
				Sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
			else
			{
				Sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.4f);
			}		
		}	
		FlashingFlag = !FlashingFlag;
    }
	
	void Hiding()
	{
		tk2dSprite[] Sprites = gameObject.GetComponentsInChildren<tk2dSprite>();
		foreach(tk2dSprite Sprite in Sprites)
		{
			Sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.4f);
		}
	}
	
	void UnHide()
	{
		tk2dSprite[] Sprites = gameObject.GetComponentsInChildren<tk2dSprite>();
		foreach(tk2dSprite Sprite in Sprites)
		{
			Sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
	}

    /// <summary>
    /// Clears the latch. An unused dead-next player item clears F_Die, so it takes over from the
    /// revive board; otherwise the revive board is shown.
    /// </summary>
    void CallLiveAgain()
    {
		F_CallLiveAgain = false;
		if(GameData._Item_DeadNextPlayerID != 0 && !GameData._HasDeadNextRunning)
		{
			F_Die = false;
			Loop.DeadNextFlag = true;
		}
			
		if(F_Die)
		{
			F_Die = false;
			
			ReviveManager.getInstance().Show(true);
		}	
    }

    /// <summary>
    /// Restarts play after a revive. The change effect spawns only when no Big-tagged object
    /// exists; the player is reset to (-2,0,0), the pause ends, the enemy-free timer restarts, and
    /// the frozen clip resumes.
    /// </summary>
    public static void LiveAgain()
    {
		mySelf.rigidbody.useGravity = true;
		
		GameData._NoEnemys = true;
		
		if(GameObject.FindGameObjectWithTag("Big") == null)
		{
			GameObject EffectPrefab;
        	EffectPrefab = Resources.Load("Prefabs/Effects/ChangeEffect", typeof(GameObject)) as GameObject;
        	Instantiate(EffectPrefab, GameObject.Find("Manager").GetComponent<Loop>().CatPos, Quaternion.identity);
		}
        GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(-2f, 0, 0);
		
		GameData._GameDiePause = false;
		GameData._NoEnemysStartTime = Time.time;
		
		GameObject.Find("SoundManager").GetComponent<SoundController>().Loop_Music("r_bgm_03");
		
		if(CanRotation)
		{
			if(Loop.CatId == 0)
				mySelf.animation[Loop.PlayerPrefabName + "_roll"].speed = 1.0f;
			else
				mySelf.animation[Loop.PlayerBigPrefabName + "_roll"].speed = 1.0f;
		}
		else
		{
			if(Loop.CatId == 0)
				mySelf.animation[Loop.PlayerPrefabName + "_idle"].speed = 1.0f;
			else
				mySelf.animation[Loop.PlayerBigPrefabName + "_idle"].speed = 1.0f;
		}
    }
	
	

}
