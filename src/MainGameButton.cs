/*
 * Handles the main-menu buttons: one component dispatches on the GameObject's name, and its mask
 * sprites act as a pressed highlight. Board changes call MainGameBoard.Show(false) with EndDel to
 * deactivate the board, or EndDelGotoPre to also open the pre-fight screen, before opening the
 * target shop or panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGameButton : MonoBehaviour {
	public tk2dSlicedSprite m_MaskSpr;
	public tk2dSprite m_MaskSprex;
	private static Dictionary<string, int> cd;
	/// <summary>
	/// Masks start clear; OnDown turns them white and OnRelease clears them again, and either mask
	/// may be unset.
	/// </summary>
	void Awake()
	{
		if (m_MaskSpr != null)
			m_MaskSpr.color = Color.clear;
		if (m_MaskSprex != null)
			m_MaskSprex.color = Color.clear;
	}
	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnClick()
	{
		// Clicks are ignored while a board transition holds the lock.
		if (!GameManager.getInstance().OpUnLock)	return;
		
		// A name with no matching case does nothing but still plays the click sound at the end.
		switch (transform.name)
		{
			case "RoleButton":
				Debug.Log("RoleButton");
				MainGameManager.getInstance().m_Board.Show(false, MainGameManager.getInstance().EndDel);
				ShopManager.getInstance().Show(true, SHOP_TYPE.ROLE);
				break;
			case "PetButton":
				Debug.Log("PetButton");
				MainGameManager.getInstance().m_Board.Show(false, MainGameManager.getInstance().EndDel);
				ShopManager.getInstance().Show(true, SHOP_TYPE.PET);
				break;
			case "BeginGame":
				Debug.Log("BeginGame");
				MainGameManager.getInstance().m_Board.Show(false, MainGameManager.getInstance().EndDelGotoPre);
				break;
			case "SetGameButton":
				Debug.Log("SetGameButton");
				SetUpGameManager.getInstance().Show(true);
				break;
			case "GiftButton":
				Debug.Log("GiftButton");
				MainGameManager.getInstance().m_TaskGiftBoard.Show(true);
				break;
			case "MailButton":
				Debug.Log("MailButton");
				MainGameManager.getInstance().m_Board.unFinishObj.SetActive(true);
				break;
			case "RankButton":
					// Sends the player's userId to the configured address; the reply is not read,
					// and on success TestNeting opens today's ranking.
					var rankNet = new NetBase(NetConfig.NetAddDiamondAdress);
					rankNet.AddValue("userId", PlayerData.getInstance().m_guid);
					rankNet.m_func = TestNeting;
					rankNet.send(false);
				Debug.Log("RankButton");
				break;
			case "AddDiamondButton":
				Debug.Log("AddDiamondButton");
				// The shop buttons close both the main board and the pre-fight screen before
				// opening the shop of the matching type.
				MainGameManager.getInstance().m_Board.Show(false, MainGameManager.getInstance().EndDel);
				PreFightManager.getInstance().Show(false, null);
				ShopManager.getInstance().Show(true, SHOP_TYPE.DIAMOND);
				break;
			case "AddHpButton":
				MainGameManager.getInstance().m_Board.Show(false, MainGameManager.getInstance().EndDel);
				PreFightManager.getInstance().Show(false, null);
				ShopManager.getInstance().Show(true, SHOP_TYPE.HP);
				Debug.Log("AddHpButton");
				break;
			case "AddMoneyButton":
				MainGameManager.getInstance().m_Board.Show(false, MainGameManager.getInstance().EndDel);
				PreFightManager.getInstance().Show(false, null);
				ShopManager.getInstance().Show(true, SHOP_TYPE.GOLD);
				Debug.Log("AddMoneyButton");
				break;
			case "OKbuttonUnFinishBoard":
				MainGameManager.getInstance().m_Board.unFinishObj.SetActive(false);
				break;
			case "OKbuttonNetError":
				GameObject.Find("NetObj").GetComponent<NetOBj>().NetError.SetActive(false);
				break;
			case "OKbuttonNetErrorWithLogin":
				GameObject.Find("NetObj").GetComponent<NetOBj>().NetErrorWithLogin.SetActive(false);
				// During the login flow, closing the login network error ends the flow and opens
				// the secret shop, as the reward request does when the server reports an error.
				if (GameManager.getInstance().Login)
				{
					GameManager.getInstance().Login = false;
		        	SecretShopManager.getInstance().Show(true);
				}
				break;
			case "UrlButton":
				Application.OpenURL("play.cn");
				break;
			case "VipButton":
				VipManager.getInstance().Show(true);
				break;
    		case "NoticeButton":
					// Same request as the rank button, but success opens the notice board.
					var noticeNet = new NetBase(NetConfig.NetAddDiamondAdress);
					noticeNet.AddValue("userId", PlayerData.getInstance().m_guid);
					noticeNet.m_func = TestNetingNotice;
					noticeNet.send(false);
    				break;
			case "NewCardButton":
					NewPlayerCardManager.getInstance().Show(true);
					break;
		}
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
	}
	void OnRelease()
	{
		if (m_MaskSpr != null)
			m_MaskSpr.color = Color.clear;
		if (m_MaskSprex != null)
			m_MaskSprex.color = Color.clear;
	}
	void OnDown()
	{
		if (m_MaskSpr != null)
			m_MaskSpr.color = Color.white;
		if (m_MaskSprex != null)
			m_MaskSprex.color = Color.white;
	}

	void TestNeting(string Json)
	{
		RankManager.getInstance().Show(true, RANK_TYPE.Today);
	}
	void TestNetingNotice(string json)
	{
		NoticeManager.getInstance().Show(true);
	}


}
