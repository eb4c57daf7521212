/*
 * Applies a payment result given as the text "index,flag". When the flag is "1", it credits
 * diamonds from every diamond-shop entry with that pay index, and it runs the VIP, activation or
 * revive effect whose pay index matches. Player data is saved and the resource board redrawn
 * whatever the flag says.
 */
using UnityEngine;

public class PayResult : MonoBehaviour
{
    private void OnPayResult(string result)
    {
        string[] s = result.Split(',');
        int payIndex = int.Parse(s[0]);
        AppQuit.ReviveSDKShow = false;
        if (s[1] == "1")
        {
            foreach (GoodsData g in ShopData.m_DiamondShopList)
            {
                if (g.m_PayIndex == payIndex)
                {
                    PlayerData.getInstance().m_Diamonds += g.m_Num + g.m_PresentNum;
                }
            }
            if (payIndex == ShopData.m_VipPayIndex)
            {
                VipManager.getInstance().BecomeVip();
            }
            if (payIndex == ShopData.m_ActivePayIndex)
            {
                PlayerData.getInstance().m_Actived = 1;
            }
            if (payIndex == ShopData.m_GameRevivePayIndex)
            {
                ReviveManager.getInstance().Revive();
                PlayerBase.LiveAgain();
                GameData._GameLose = false;
                // A paid revive uses up one of the player's revive counts.
                PlayerData.getInstance().m_ReviveTimes--;
                LogMananger.getInstance().AddConsumeLog(ShopData.m_GameReviveGoodsID, 0);
            }
        }
        PlayerData.getInstance().SaveData();
        if (ResourceManager.getInstance().m_Board != null)
        {
            ResourceManager.getInstance().m_Board.ReFeshResource();
        }
    }
}
