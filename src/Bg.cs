/*
 * Scrolls one background piece left on each physics step and destroys it once it passes x -19.2.
 * It does not move before the game starts, during a death pause, while the revive or balance board
 * is visible, while paused, or before the begin animation has run. The speed is GameData._NowSpeed
 * times the factor for the piece's layer in LevelConfigData._LevelSettings: the Run factor in the
 * running, begin, death or N running states, and the Normal factor otherwise.
 */
using UnityEngine;

public class Bg : MonoBehaviour {
	
	public int BgGroupID;
	
	public int BgID;
	
	public static float _BgRunSpeed = 0.3f;
	
	
	public float BgSpeed;
	
	private GameObject Manager;
	// Use this for initialization
	void Start () {
		Manager = GameObject.Find("Manager");
	}
	
	// Update is called once per frame
	void FixedUpdate () {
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
		
		if( GameData._GamePause )
		{
			return;
		}
		if (!Loop._HasBeginAnim)
		{
			return;
		}
		// For example, _NowSpeed 2 with GroundRunSpeed 0.1 moves a group 1 piece 0.2 units per
		// step.
		if (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._N_Running)//跑，结算，开始加速
		{
			switch (BgGroupID)
			{
			case 0:
				 BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.FrontRunSpeed;
				break;
			case 1:
				 BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.GroundRunSpeed;
				break;
			case 2:
				 BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.Bg01RunSpeed;
				break;
			case 3:
				BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.Bg02RunSpeed;
				break;
			case 4:
				BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.Bg03RunSpeed;
				break;
			// An unknown group keeps its previous BgSpeed, which starts at its Inspector value.
			default:
				break;
			} 
		} else {
			
			switch (BgGroupID)
			{
			case 0:
				 BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.FrontNormalSpeed;
				break;
			case 1:
				 BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.GroundNormalSpeed;
				break;
			case 2:
				 BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.Bg01NormalSpeed;
				break;
			case 3:
				BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.Bg02NormalSpeed;
				break;
			case 4:
				BgSpeed = GameData._NowSpeed * LevelConfigData._LevelSettings.Bg03NormalSpeed;
				break;
			default:
				break;
			} 
		}
		
				
		// The step is not scaled by deltaTime, so speeds are in units per fixed step.
		gameObject.transform.position = gameObject.transform.position + (Vector3.left * BgSpeed);
		
		if(gameObject.transform.position.x <= -19.2f)
		{
			Destroy(gameObject);
		}
	}
}
