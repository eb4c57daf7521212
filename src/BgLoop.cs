/*
 * Loads variants a, b and c of five background layers and places each layer's a piece at x 0, with
 * that layer's z. On each physics step it finds pieces by their clone names and adds any that are
 * missing, so each layer runs a, b, c, a, with each piece 18.4 units to the right of the one
 * before it. This relies on one clone of each name being in the scene. It stops under the same
 * conditions as Bg, but not on GameData._GamePause.
 */
using UnityEngine;

public class BgLoop : MonoBehaviour {
	
	/// <summary>
	/// Indexed [layer, variant], where variant 0, 1 and 2 are a, b and c.
	/// </summary>
	private GameObject[,] BgObj;
	public int BgGroupID;
	
	public int[] BgLoopID = new int[5];
	/// <summary>
	/// Z depth for each layer index; layer 0 at -3 is in front of the others.
	/// </summary>
	public float[] BgZPos = new float[] {-3f, 3f, 4f, 5f, 6f};
	
	private string BgFolder = "Prefabs/Background/Background/";
	// Use this for initialization
	void Start () {
		BgObj = new GameObject[5, 3];
		
		for (int i = 0; i < 5; i++)
		{
			// For i = 0 this loads "Prefabs/Background/Background/Background_Forest_01_a".
			BgObj[i, 0] = (GameObject)Resources.Load(BgFolder + "Background_Forest_0" + (i + 1).ToString() + "_a", typeof(GameObject));
			BgObj[i, 1] = (GameObject)Resources.Load(BgFolder + "Background_Forest_0" + (i + 1).ToString() + "_b", typeof(GameObject));
			BgObj[i, 2] = (GameObject)Resources.Load(BgFolder + "Background_Forest_0" + (i + 1).ToString() + "_c", typeof(GameObject));
		}		
		
		for (int i = 0; i < 5; i++)
		{
			 Instantiate(BgObj[i, 0], new Vector3(0f, 0f, BgZPos[i]), Quaternion.identity);
		}
	}
	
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
		for (int i = 0; i < 5; i++)
		{
			// For example, an a piece at x 0 gets b at 18.4, then c at 36.8; a new a goes 18.4
			// past c.
			if (GameObject.Find("Background_Forest_0" + (i + 1).ToString() + "_b(Clone)") == null)
			{
				Instantiate(BgObj[i, 1], 
				            new Vector3(GameObject.Find("Background_Forest_0" + (i + 1).ToString() + "_a(Clone)").transform.position.x + 9.2f + 9.2f, 0f, BgZPos[i]),
				            Quaternion.identity);
			}
			if (GameObject.Find("Background_Forest_0" + (i + 1).ToString() + "_c(Clone)") == null)
			{
				Instantiate(BgObj[i, 2],new Vector3(GameObject.Find("Background_Forest_0" + (i + 1).ToString() + "_b(Clone)").transform.position.x + 9.2f + 9.2f, 0f, BgZPos[i]),Quaternion.identity);
			}
			if (GameObject.Find("Background_Forest_0" + (i + 1).ToString() + "_a(Clone)") == null)
			{
				Instantiate(BgObj[i, 0], new Vector3(GameObject.Find("Background_Forest_0" + (i + 1).ToString() + "_c(Clone)").transform.position.x + 9.2f + 9.2f, 0f, BgZPos[i]),Quaternion.identity);
			}
		}
	}
}
