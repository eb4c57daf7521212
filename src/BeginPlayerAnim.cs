using UnityEngine;

public class BeginPlayerAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FinishPlayAnim()
	{
		GameObject.Find("Controllers/Manager").GetComponent<Loop>().InitPlayer();
		FightUiManager.getInstance().ShowBeginGameButton();
		Destroy(this.gameObject);
	}
}
