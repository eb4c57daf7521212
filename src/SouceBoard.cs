using UnityEngine;

public class SouceBoard : MonoBehaviour {
	
	public tk2dTextMesh m_SouceLabel;
	
	public SouceBoard()
	{
	}
	
	private void Awake()
	{
		FightUiManager.getInstance().m_SouceBoard = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
