using UnityEngine;

public class SpeedUpBoard : MonoBehaviour {

	public SpeedUpBoard()
	{
	}
	
	private void Awake()
	{
		FightUiManager.getInstance().m_SpeedUpBoard = this;
		gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShowEffect()
	{
		Invoke("_ShowEffect",1.3f);
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("r_speedup");
	}
	
	private void _ShowEffect()
	{
		gameObject.SetActive(false);
	}
}
