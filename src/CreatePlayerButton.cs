/*
 * One click handler shared by several buttons, which chooses its action from the GameObject's
 * name; clicks do nothing while GameManager.OpUnLock is false.
 */
using UnityEngine;

public class CreatePlayerButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void OnClick(){
		
		if(!GameManager.getInstance().OpUnLock)
		{
			return;
		}
		if(transform.name == "CloseButton"){
			RankManager.getInstance().m_CreateBoard.Show(false);
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
		}else if(transform.name == "OKButton"){
			RankManager.getInstance().SendSetName();
			GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
		}else if(transform.name == "OKbuttonNameError"){
			// Dismisses only the name-error popup; the create board itself stays open.
			RankManager.getInstance().m_CreateBoard.m_NameErrorObj.SetActive(false);
		}
	}
}
