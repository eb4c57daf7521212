/*
 * Shows a quit-confirmation window when Escape is released, and pauses the game on Home, on
 * application pause and on focus gain. Update sets WinNow and spawns a collider prefab, OnGUI
 * draws a full-screen texture and the window while WinNow is true, and DoWindow either saves, logs
 * and quits, or closes the window and decides whether to stay paused. The static AppQuitShow stays
 * true until two seconds after the window is closed.
 */
using UnityEngine;

public class AppQuit : MonoBehaviour {
	
	public int WinWidth = 700, WinHeight = 520;
	public int BtnWidth = 220, BtnHeight = 70;
	public int Width, Height;
	public static bool WinNow;
	public static bool AppQuitShow;
	public GUIStyle myStyle, BtnYesStyle, BtnNoStyle, BackStyle;
	public Rect windowRect, winBackRect;
	public Texture2D bg_Texture;
	
	public GameObject AppQuitCollider;
	
	public static bool ReviveSDKShow = false;
	// Use this for initialization
	void Start () {
		AppQuitShow = false;
		WinNow = false;
		Width = Screen.width;
		Height = Screen.height;
		// Centres the window once, from the screen size read here; for example, 1280x720 with
		// 700x520 gives (290, 100). Later screen resizes are not picked up.
		windowRect = new Rect(Width / 2 - WinWidth / 2, Height / 2 - WinHeight / 2, WinWidth, WinHeight);
	}
	
	// Update is called once per frame
	void Update () {
		// Releasing Home saves player data before pausing and showing the pause board.
		if (Input.GetKeyUp(KeyCode.Home))
		{
			PlayerData.getInstance().SaveData();
			GameData._GamePause = true;
			if (GameData._GamePause)
			{
				PauseManager.getInstance().Show(true);
			}
		}
		
		// While the window is open, another Escape does nothing, so only one collider is spawned
		// each time the window is shown.
		if (WinNow && Input.GetKeyUp(KeyCode.Escape))
		{
		}
		else if (!WinNow && Input.GetKeyUp(KeyCode.Escape))
		{
			WinNow = true;
			// The game pauses and saves here only when a pause board exists and is hidden.
			if (PauseManager.getInstance().m_Board != null && !PauseManager.getInstance().m_Board.gameObject.activeSelf)
			{
				GameData._GamePause = true;
				PlayerData.getInstance().SaveData();
			}
			AppQuitShow = true;
			var prefab = (GameObject)Resources.Load("Prefabs/App/AppQuitCollider", typeof(GameObject));
			// Kept so the No button can destroy it.
			AppQuitCollider = (GameObject)Instantiate(prefab, new Vector3(0, 0, -9), Quaternion.identity);
		}
	}
	
	void OnGUI()
	{
		if (WinNow)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_Texture, ScaleMode.StretchToFill, true);  
			// GUI.Window returns the rectangle, so it is written back; FocusWindow runs every
			// frame to keep window 1 in front.
			windowRect = GUI.Window(1, windowRect, DoWindow, string.Empty, myStyle);
			
			GUI.FocusWindow(1);
		}
	}
	
	void DoWindow(int windowID)
	{
		if (windowID == 1)
		{
			// With the defaults, the Yes button sits at x = 350-220-70 = 60 and the No button at x
			// = 350+70 = 420, both at y = 520-70-30 = 420.
			if (GUI.Button(new Rect(WinWidth / 2 - BtnWidth - 70, WinHeight - BtnHeight - 30, BtnWidth, BtnHeight), string.Empty, BtnYesStyle))
			{
				PlayerData.getInstance().SaveData();
				LogMananger.getInstance().AddEndGameLog();
				Application.Quit();
			}
			if (GUI.Button(new Rect(WinWidth / 2 + 70, WinHeight - BtnHeight - 30, BtnWidth, BtnHeight), string.Empty, BtnNoStyle))
			{
				WinNow = false;
				// AppQuitShow stays true for 2 seconds after closing.
				Invoke("DelayFalseTime", 2.0f);
				// If the player is alive or the death run is active, the game stays paused with
				// the pause board only while a revive board exists and is hidden; in every other
				// case play resumes.
				if (!PlayerBase.F_Die || GameData._DieRunning)
				{
					if (ReviveManager.getInstance().m_Board != null && !ReviveManager.getInstance().m_Board.gameObject.activeSelf)
					{
						Debug.Log("没有打开复活");
						GameData._GamePause = true;
						PauseManager.getInstance().Show(true);
					}
					else
					{
						GameData._GamePause = false;
					}
				}
				else
				{
					GameData._GamePause = false;
				}
			    
			   
				PlayerData.getInstance().SaveData();
				Destroy(AppQuitCollider);
			}
		}
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		// While ReviveSDKShow is set, neither pause nor focus changes pause the game.
		if (pauseStatus && !ReviveSDKShow)
		{
			Debug.Log("------------------");
			GameData._GamePause = true;
			if (PauseManager.getInstance().m_Board != null && !PauseManager.getInstance().m_Board.gameObject.activeSelf)
			{
				PauseManager.getInstance().Show(true);
			}
		}
	}
	void OnApplicationFocus(bool focusStatus)
	{
		if (focusStatus && !ReviveSDKShow)
		{
			GameData._GamePause = true;
			if (PauseManager.getInstance().m_Board != null && !PauseManager.getInstance().m_Board.gameObject.activeSelf)
			{
				PauseManager.getInstance().Show(true);
			}
		}
	}
	
	void DelayFalseTime()
	{
		AppQuitShow = false;
	}
}
