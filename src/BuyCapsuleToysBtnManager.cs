/*
 * Routes clicks on the capsule-toy board's buttons to CapsuleToysManager, picking the action by
 * the GameObject's name, and ignores every click while the manager's isLockBtn is set. The close
 * button hides this board and brings back the main and resource boards.
 */
using UnityEngine;

public class BuyCapsuleToysBtnManager : MonoBehaviour {

	public static int clickSilverBtnTimes;

	// Use this for initialization
	void Awake () {
	}

	void Start(){

		// Reloaded from saved player data each time a component starts; the field is static, so
		// all instances share one value.
		clickSilverBtnTimes = PlayerData.getInstance().m_ClickSilverBtnTimes;

	}
	// Update is called once per frame
	void Update () {
	}

	// Btn function
	void OnClick () {

		if(CapsuleToysManager.getInstance().isLockBtn){
			return;
		}

		switch(name){
			case "buyGoldBtn":
				CapsuleToysManager.getInstance().ClickGoldBtn();
				break;
		    case "buySilverBtn":
				CapsuleToysManager.getInstance().ClickSilverBtn();
				break;
			case "buyCopperBtn":
				CapsuleToysManager.getInstance().ClickBronzeBtn();
				break;
			case "CloseBoardBtn":
				CapsuleToysManager.getInstance().m_Board.Show(false);
				MainGameManager.getInstance().m_Board.Show(true,null);
				ResourceManager.getInstance().m_Board.gameObject.SetActive(true);
				GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
				break;
		}
	}
}
