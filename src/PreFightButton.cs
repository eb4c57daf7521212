/*
 * Handles the buttons on the pre-fight board, picking the action from the clicked GameObject's
 * name once GameManager.OpUnLock allows input. The buy button pays for one random roll described
 * by PreFightManager.m_SeclectLuckItem: the price is in diamonds when its m_Money is 0, otherwise
 * in gold, and a VIP player pays the discounted price. If the player can afford it,
 * PreFightManager.RandomLuck rolls the result and the balance is reduced; otherwise the shared
 * tips board offers a jump to the matching shop. Other buttons close the board, start the game, or
 * start or dismiss the activation payment.
 */
using UnityEngine;

public class PreFightButton : MonoBehaviour {
	private SoundController SoundController;
	// Use this for initialization
	void Start () {
		// Cached once in Start; OnClick depends on it, so Start must have run before the first
		// click.
		SoundController = GameObject.Find("SoundManager").GetComponent<SoundController>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void OnClick()
	{
		if (!GameManager.getInstance().OpUnLock)
		{
			return;
		}
		// Several buttons share this script, so a name not listed below leaves the click without
		// effect.
		switch (transform.name)
		{
		case "CloseButton":
			// Closing passes PreFightEndDelGotoPre as the completion callback, so the main game
			// screen appears once the board's hide finishes; PreFightManager.Show(false) also
			// settles pending purchases into the inventory.
			PreFightManager.getInstance().Show(false, PreFightManager.getInstance().PreFightEndDelGotoPre);
			break;
		
		case "GoFight":
			ResourceManager.getInstance().BeginGame();
			break;
		
		case "BuyButton":
			//消耗资源
			if(PreFightManager.getInstance().m_randomType == RANDOM_TYPE.item){
				//item类型随机
				if(PlayerData.getInstance().m_Vip == 0){
					// An m_Money of 0 marks a diamond-priced roll; any other value is charged in
					// gold, and m_Diamond is then ignored.
					if(PreFightManager.getInstance().m_SeclectLuckItem.m_Money == 0){
						if(PlayerData.getInstance().m_Diamonds >= PreFightManager.getInstance().m_SeclectLuckItem.m_Diamond){
							// RandomLuck chooses between item and pet from
							// m_SeclectLuckItem.m_Type, not from m_randomType, and it runs before
							// the balance is reduced.
							PreFightManager.getInstance().RandomLuck(PreFightManager.getInstance().m_SeclectLuckItem.m_Type);
							PlayerData.getInstance().m_Diamonds -= PreFightManager.getInstance().m_SeclectLuckItem.m_Diamond;
						}else{
							// Too few diamonds: the tips board's OK jumps to the diamond shop, and
							// no cancel action is given.
							PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
						}
					}else{
						if(PlayerData.getInstance().m_Money >= PreFightManager.getInstance().m_SeclectLuckItem.m_Money){
							PreFightManager.getInstance().RandomLuck(PreFightManager.getInstance().m_SeclectLuckItem.m_Type);
							PlayerData.getInstance().m_Money -= PreFightManager.getInstance().m_SeclectLuckItem.m_Money;
						}else{
							PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoGoldShop, null, UiProperties.GetDict("GoldError"));
						}
					}
				}else{
					if(PreFightManager.getInstance().m_SeclectLuckItem.m_Money == 0){
						// The VIP price is the base price times GameConfig.VipDiscount, truncated
						// by the int cast; with a factor of 0.8, 15 becomes (int)12.0 = 12 and 7
						// becomes (int)5.6 = 5. The same product is used for the check and for the
						// subtraction.
						if(PlayerData.getInstance().m_Diamonds >= (int)(PreFightManager.getInstance().m_SeclectLuckItem.m_Diamond*GameConfig.VipDiscount)){
							PreFightManager.getInstance().RandomLuck(PreFightManager.getInstance().m_SeclectLuckItem.m_Type);
							PlayerData.getInstance().m_Diamonds -= (int)(PreFightManager.getInstance().m_SeclectLuckItem.m_Diamond*GameConfig.VipDiscount);
						}else{
							PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
						}
					}else{
						if(PlayerData.getInstance().m_Money >= (int)(PreFightManager.getInstance().m_SeclectLuckItem.m_Money*GameConfig.VipDiscount)){
							PreFightManager.getInstance().RandomLuck(PreFightManager.getInstance().m_SeclectLuckItem.m_Type);
							PlayerData.getInstance().m_Money -= (int)(PreFightManager.getInstance().m_SeclectLuckItem.m_Money*GameConfig.VipDiscount);
						}else{
							PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoGoldShop, null, UiProperties.GetDict("GoldError"));
						}
					}
				}
			}else{
				//pet类型随机
				if(PlayerData.getInstance().m_Vip == 0){
					// Same checks and charges as the item branch above; whether RandomLuck rolls a
					// pet still depends on m_SeclectLuckItem.m_Type.
					if(PreFightManager.getInstance().m_SeclectLuckItem.m_Money == 0){
						if(PlayerData.getInstance().m_Diamonds >= PreFightManager.getInstance().m_SeclectLuckItem.m_Diamond){
							PreFightManager.getInstance().RandomLuck(PreFightManager.getInstance().m_SeclectLuckItem.m_Type);
							PlayerData.getInstance().m_Diamonds -= PreFightManager.getInstance().m_SeclectLuckItem.m_Diamond;
						}else{
							PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
						}
					}else{
						if(PlayerData.getInstance().m_Money >= PreFightManager.getInstance().m_SeclectLuckItem.m_Money){
							PreFightManager.getInstance().RandomLuck(PreFightManager.getInstance().m_SeclectLuckItem.m_Type);
							PlayerData.getInstance().m_Money -= PreFightManager.getInstance().m_SeclectLuckItem.m_Money;
						}else{
							PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoGoldShop, null, UiProperties.GetDict("GoldError"));
						}
					}
				}else{
					if(PreFightManager.getInstance().m_SeclectLuckItem.m_Money == 0){
						if(PlayerData.getInstance().m_Diamonds >= (int)(PreFightManager.getInstance().m_SeclectLuckItem.m_Diamond*GameConfig.VipDiscount)){
							PreFightManager.getInstance().RandomLuck(PreFightManager.getInstance().m_SeclectLuckItem.m_Type);
							PlayerData.getInstance().m_Diamonds -= (int)(PreFightManager.getInstance().m_SeclectLuckItem.m_Diamond*GameConfig.VipDiscount);
						}else{
							PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoDiamondShop, null, UiProperties.GetDict("DiamondsError"));
						}
					}else{
						if(PlayerData.getInstance().m_Money >= (int)(PreFightManager.getInstance().m_SeclectLuckItem.m_Money*GameConfig.VipDiscount)){
							PreFightManager.getInstance().RandomLuck(PreFightManager.getInstance().m_SeclectLuckItem.m_Type);
							PlayerData.getInstance().m_Money -= (int)(PreFightManager.getInstance().m_SeclectLuckItem.m_Money*GameConfig.VipDiscount);
						}else{
							PreFightManager.getInstance().m_NotEnoughTipsBoard.Show(true, PreFightManager.getInstance().GotoGoldShop, null, UiProperties.GetDict("GoldError"));
						}
					}
				}
			}
			// The purchase sound and the resource display refresh run whether or not the roll was
			// bought.
			SoundController.Play_A_Sound("u_shoping");
			ResourceManager.getInstance().m_Board.ReFeshResource();
			break;
		
		case "OKActivationbutton":
			// Starts the Android activation payment; the board itself is not changed here.
			PreFightManager.getInstance().GameActive();
			SoundController.Play_A_Sound("u_shoping");
			break;
		
		case "CancelActivationbutton":
			PreFightManager.getInstance().m_Board.ShowActiveBoard(false);
			SoundController.Play_A_Sound("u_cancel");
			break;
		}
	}
}
