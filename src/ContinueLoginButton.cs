/*
 * Closes the continuous-login reward board when clicked and hands the login flow on to the secret
 * shop.
 */
using UnityEngine;

public class ContinueLoginButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		// Clicks are ignored while a board transition holds the operation lock.
		if (!GameManager.getInstance().OpUnLock)	return;
		
		ContinueLoginManager.getInstance().Show(false);
		ResourceManager.getInstance().m_Board.ReFeshResource();
		
		GameManager.getInstance().Login = false;
	    SecretShopManager.getInstance().Show(true);
			
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
	}
}
