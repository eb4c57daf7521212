/*
 * Lazily created singleton holding the shop's shared state: the board that ShopBoard registers in
 * m_Board, the board to return to, the not-enough-diamonds tips board, and the current role and
 * pet choices. Selecting a role or pet stores its ID in PlayerData and Loop, saves, and refreshes
 * every item of that list.
 */
using UnityEngine;

public class ShopManager
{
    static ShopManager m_Manager;

    public ShopBoard m_Board;

    public FROMBOARD m_FromBoard;
    public NotEnoughTipsBoard m_NotEnoughTipsBoard;
    public int m_FreeRoleID;
    public int m_FreePetID;

    public ShopRolePetItem m_CurrentRoleItem; 
    public ShopRolePetItem m_CurrentPetItem;
    //Singleton..
    private ShopManager() 
    {
    }

    public static ShopManager getInstance() 
    {
        if(m_Manager == null)
        {
            // Shop configurations are built once, on the first call, before the instance exists.
            BuildShopConfigurations.getInstance().GetShopConfigurations();
            m_Manager = new ShopManager();

        }
        return m_Manager;
    }

    public void Show(bool b, SHOP_TYPE s)
    {
        m_Board.Show(b,s);
    }
    public void SeclectRoleItem(ShopRolePetItem c)
    {
        m_CurrentRoleItem = c;
        PlayerData.getInstance().m_CurrentSelectRoleID = c.m_data.m_ID;
        Loop.PlayerID = PlayerData.getInstance().m_CurrentSelectRoleID;
        PlayerData.getInstance().SaveData();
        // The loop bound is the role list's count, so the trailing entry is not touched. It
        // assumes the list has already been built.
        for (int i = 0; i < ShopData.m_RoleShopList.Count;i++ )
        {
            m_Board.m_RoleShopArea.ContentLayoutContainer.layoutItems[i].gameObj.GetComponent<ShopRolePetItem>().ReFresh(ShopData.m_RoleShopList[i]);
        }
        MainGameManager.getInstance().m_Board.ReFreshMod();
    }
    public void SeclectPetItem(ShopRolePetItem c)
    {
        // Null clears the pet choice, which is stored as ID 0.
        if(c==null)
        {
            PlayerData.getInstance().m_CurrentSelectPetID = 0;
            m_CurrentPetItem = null;
            Loop.PetID = 0;
        }
        else
        {
            m_CurrentPetItem = c;
            PlayerData.getInstance().m_CurrentSelectPetID = c.m_data.m_ID;
            Loop.PetID = PlayerData.getInstance().m_CurrentSelectPetID;
        }
        
        
        PlayerData.getInstance().SaveData();
        for (int i = 0; i < ShopData.m_PetShopList.Count; i++)
        {
            m_Board.m_PetShopArea.ContentLayoutContainer.layoutItems[i].gameObj.GetComponent<ShopRolePetItem>().ReFresh(ShopData.m_PetShopList[i]);
        }
    }

    /// <summary>
    /// Passed as a callback to the tips board, it opens the diamond list.
    /// </summary>
    public void GotoDiamondShop()
    {
        getInstance().Show(true,SHOP_TYPE.DIAMOND);
    }
    public void GotoGoldShop()
    {
        getInstance().Show(true, SHOP_TYPE.GOLD);
    }
}
