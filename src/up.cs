/*
 * Drives the player's upward flight from taps on this object. Init sets global gravity to
 * myGravity. FixedUpdate starts a rise on the first step after the game begins, and later taps
 * restart it. While flag is set, the cat's velocity is set directly from a curve over time. When
 * ground is set, the curve stops and gravity becomes -15. All control pauses during running states
 * and pauses.
 */
using UnityEngine;


public class up : MonoBehaviour {

	public float InitSpeed = 4.1f;
	public float InitSpeedMulti = 0.8f;
	public float myGravity = -60.0f;
	public float MaxDownSpeed = -10.0f;
	public float Bounciness = 0.9f;
	
	public GameObject cat;
	public bool flag = false;
	/// <summary>
	/// upstarttime is when the current rise began, and it is the origin of the velocity curve.
	/// </summary>
	float upstarttime;
	float SceneStartTime;


	float starttime;
	float starttime1;
	public int counter;
	public bool ground =false;


	public bool RunOnce;

	void Start () {
		Init();
	}

	void Init() {
		Physics.gravity = new Vector3(0.0f, myGravity, 0.0f);
		starttime = Time.time;
		starttime1 = Time.time;
		SceneStartTime = Time.time;

	}

	void FixedUpdate() {

		if (! Loop._HasBeginAnim) {
			return;
		}

		if ( GameData._GamePause || GameData._GameDiePause ) {
			// On pause, the rise and the grounded state are cleared. After resuming, a new tap is
			// needed to fly again.
			flag = false;  ground = false;
			return;
		}

		// Nothing happens for the first 0.5 s after the scene starts.
		if (Time.time - SceneStartTime < 0.5f) {
			return;
		}

		if( GameData._GameStart && ! RunOnce) {
			RunOnce = true;
			flag = true;
			upstarttime = Time.time;
		}

		if (cat==null) {
			// The cat may be in either form, so both clone names are tried.
			cat=GameObject.Find(Loop.PlayerPrefabName + "(Clone)");
		}

		if (cat==null) {
			cat=GameObject.Find(Loop.PlayerBigPrefabName + "(Clone)");
		}


		if (flag && cat!=null
			&& ! GameData._Running && ! GameData._BeginRunning && ! GameData._DieRunning
			&& ! GameData._DeadNexgRunning && ! GameData._N_Running 
			)  {
			// The speed is 4.1 × 0.8 + 0.5 × g × t. With g = -60, it is 0.28 at t = 0.1 and -2.72
			// at t = 0.2. At t = 0.5 it would be -11.72, which the next check clamps to -10.
			var _InitSpeed = InitSpeed * InitSpeedMulti + 0.5f * Physics.gravity.y * (Time.time- upstarttime);
			if(_InitSpeed < MaxDownSpeed) {
				_InitSpeed = MaxDownSpeed;
			}
			if(! cat.rigidbody.isKinematic) {
				// Assigning Vector3.up × speed also sets the x and z velocity to zero.
				cat.rigidbody.velocity=Vector3.up * _InitSpeed; //速度
			}
		}

		if (ground  
			&& ! GameData._Running && ! GameData._BeginRunning && ! GameData._DieRunning 
			&& ! GameData._DeadNexgRunning && ! GameData._N_Running)  {
			flag = false;
			// Grounded, the cat falls under the weaker -15 gravity. The next tap restores
			// myGravity.
			Physics.gravity = new Vector3(0.0f, -15.0f, 0.0f);
		}

		if (GameData._Running || GameData._BeginRunning || GameData._DieRunning || 
			GameData._DeadNexgRunning || GameData._N_Running) {
			flag = false;  
			ground = false;
		}

	}

	void OnFingerUp(FingerUpEvent e){

		if(e.Selection != null && e.Selection.gameObject!=null && e.Selection.gameObject==this.gameObject)
		{
			// Releasing the finger on this object clears the fly button's pressed state.
			FlyButton.m_IsPress = false;
		}
	}

	
	void OnFingerDown(FingerDownEvent e){

		if (! Loop._HasBeginAnim) {
			return;
		}

		if (GameData._GamePause) {
			return;
		}


		if (! GameData._GameStart) {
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

		if(e.Selection != null && e.Selection.gameObject!=null && e.Selection.gameObject==this.gameObject
		   && !GameData._GameLose ) 
		{

			flag = true;			
			FlyButton.m_IsPress = true;
	
			GameObject.Find ("SoundManager").GetComponent<SoundController> ().Play_A_Sound (GameData._UpSound);
			
			if (cat==null) {
				cat=GameObject.Find(Loop.PlayerPrefabName + "(Clone)");
			}
			
			if (cat==null) {
				cat=GameObject.Find(Loop.PlayerBigPrefabName + "(Clone)");
			}
			
			ground = false;
			// Restoring myGravity and resetting upstarttime restarts the curve from its full
			// initial speed.
			Physics.gravity = new Vector3(0.0f, myGravity, 0.0f);
			upstarttime = Time.time;
		}
	}
	
	void OnGUI(){

	}
}
