/*
 * Shop window with five scrollable lists (HP, role, pet, gold and diamond), of which Show makes
 * exactly one visible. On its first opening, each list is built from its ShopData list by copying
 * a base item for each goods entry. Later openings reuse those items and refresh them by index, so
 * the item at position i shows entry i of its list. Show locks input through GameManager.OpUnLock
 * while the window scales in, and closing returns to whichever board ShopManager.m_FromBoard
 * names.
 */
using UnityEngine;

public class ShopBoard : MonoBehaviour
{
    public tk2dSprite m_tittleSpr;
    public tk2dUIScrollableArea m_HpShopArea;
    public tk2dUILayout m_BaseHpItem;
    public GameObject m_HpShopObj;

    public tk2dUIScrollableArea m_RoleShopArea;
    public tk2dUILayout m_BaseRoleItem;
    public GameObject m_RoleShopObj;

    public tk2dUIScrollableArea m_PetShopArea;
    public tk2dUILayout m_BasePetItem;
    public GameObject m_PetShopObj;
    
    public tk2dUIScrollableArea m_GoldShopArea;
    public tk2dUILayout m_BaseGoldItem;
    public GameObject m_GoldShopObj;

    public tk2dUIScrollableArea m_DiamondShopArea;
    public tk2dUILayout m_BaseDiamondItem;
    public GameObject m_DiamondShopObj;

    public tk2dUILayout m_LastBaseRoleObj;
    public tk2dUILayout m_LastBasePetObj;

    public GameObject m_BuySucBoard;

	void Awake()
    {
        // Registers as ShopManager.m_Board, which every other shop call goes through, then hides
        // all panels and the window until Show is called.
        ShopManager.getInstance().m_Board = this;
        m_GoldShopObj.SetActive(false);
        m_DiamondShopObj.SetActive(false);
        m_PetShopObj.SetActive(false);
        m_RoleShopObj.SetActive(false);
        m_HpShopObj.SetActive(false);
        this.gameObject.SetActive(false);
    }
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}

    public void Show(bool b,SHOP_TYPE type)
    {
        // Every panel is hidden first, so switching type never leaves two panels visible.
        m_GoldShopObj.SetActive(false);
        m_DiamondShopObj.SetActive(false);
        m_HpShopObj.SetActive(false);
        m_PetShopObj.SetActive(false);
        m_RoleShopObj.SetActive(false);
        if (!b)
        {
            // Closing returns to the main board only for MAIN; any other origin returns to the
            // pre-fight board.
            if(ShopManager.getInstance().m_FromBoard == FROMBOARD.MAIN)
            {
                MainGameManager.getInstance().Show(true, null);
            }
            else
            {
                PreFightManager.getInstance().Show(true, null);
            }
            
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
        // Input stays locked from here on, and the scale animation below gets RemoveLock as its
        // finishing callback.
        GameManager.getInstance().OpUnLock = false;
        switch(type)
        {
            case SHOP_TYPE.HP:
                _InitHpShop();
                m_tittleSpr.SetSprite("buyhp");
                m_HpShopObj.SetActive(true);
                break;
            case SHOP_TYPE.ROLE:
                _InitRoleShop();
                m_tittleSpr.SetSprite("player");
                m_RoleShopObj.SetActive(true);
                break;
            case SHOP_TYPE.PET:
                _InitPetShop();
                m_tittleSpr.SetSprite("title");
                m_PetShopObj.SetActive(true);
                break;
            case SHOP_TYPE.DIAMOND:
                // The diamond list is guarded here because _InitDiamondShop has no empty check of
                // its own. Its items are not refreshed on later openings.
                if(m_DiamondShopArea.ContentLayoutContainer.ItemCount<=0)
                {
                    _InitDiamondShop();
                }
                m_tittleSpr.SetSprite("buy diamond");
                m_DiamondShopObj.SetActive(true);
                break;
            case SHOP_TYPE.GOLD:
                _InitGoldShop();
                m_tittleSpr.SetSprite("buy coin");
                m_GoldShopObj.SetActive(true);
                break;
        }
        // Scales in from half size to full over 0.6 seconds with an elastic ease.
        this.transform.localScale=new Vector3(0.5f,0.5f,1);
        AnimateScale.Do(this.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1, 1, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f, 0.0f, null, MainGameManager.getInstance().RemoveLock);
    }

    void _InitHpShop()
    {
        // Built once only; a non-empty container is reused as it is.
        if(m_HpShopArea.ContentLayoutContainer.ItemCount<=0)
        {
            foreach(GoodsData temp in ShopData.m_HpShopList)
            {
                tk2dUILayout newItem = Instantiate(m_BaseHpItem) as tk2dUILayout;
                m_HpShopArea.ContentLayoutContainer.AddLayoutAtIndex(newItem, tk2dUILayoutItem.FixedSizeLayoutItem(), m_HpShopArea.ContentLayoutContainer.ItemCount);
                // Z is reset to 0 so each copy sits in the container's plane whatever the base
                // item's depth.
                newItem.transform.localPosition = new Vector3(newItem.transform.localPosition.x, newItem.transform.localPosition.y, 0);
                // Remeasured after each add so the scroll range covers the new items.
                m_HpShopArea.ContentLength = m_HpShopArea.MeasureContentLength();
             }
        }
        // Runs on every opening so prices follow the current VIP state. It assumes the container
        // holds exactly one item per list entry.
        for(int i=0;i<m_HpShopArea.ContentLayoutContainer.layoutItems.Count;i++)
        {
            m_HpShopArea.ContentLayoutContainer.layoutItems[i].layout.GetComponent<ShopHpItem>().ReFresh(ShopData.m_HpShopList[i]);
        }
    }
    void _InitRoleShop()
    {
        if(m_RoleShopArea.ContentLayoutContainer.ItemCount<=0)
        {
            foreach (GoodsData temp in ShopData.m_RoleShopList)
            {
                tk2dUILayout newItem = Instantiate(m_BaseRoleItem) as tk2dUILayout;
                // Role items are filled as they are created, before they are added.
                newItem.gameObject.GetComponent<ShopRolePetItem>().ReFresh(temp);
                m_RoleShopArea.ContentLayoutContainer.AddLayoutAtIndex(newItem, tk2dUILayoutItem.FixedSizeLayoutItem(), m_RoleShopArea.ContentLayoutContainer.ItemCount);
                newItem.transform.localPosition = new Vector3(newItem.transform.localPosition.x, newItem.transform.localPosition.y, 0);
                m_RoleShopArea.ContentLength = m_RoleShopArea.MeasureContentLength();
            }
            // A fixed trailing entry, the scene object itself, goes after the roles and carries no
            // goods data.
            m_RoleShopArea.ContentLayoutContainer.AddLayoutAtIndex(m_LastBaseRoleObj, tk2dUILayoutItem.FixedSizeLayoutItem(), m_RoleShopArea.ContentLayoutContainer.ItemCount);
        }
        // Count - 1 skips that trailing entry: with 4 roles there are 5 items, and i runs 0 to 3.
        for (int i = 0; i < m_RoleShopArea.ContentLayoutContainer.layoutItems.Count-1; i++)
        {
            m_RoleShopArea.ContentLayoutContainer.layoutItems[i].layout.GetComponent<ShopRolePetItem>().ReFresh(ShopData.m_RoleShopList[i]);
        }
        // Measured again so the first build includes the trailing entry.
        m_RoleShopArea.ContentLength = m_RoleShopArea.MeasureContentLength();
    }
    public void Refresh()
    {
        
    }
    void _InitPetShop()
    {
        if (m_PetShopArea.ContentLayoutContainer.ItemCount <= 0)
        {
            foreach (GoodsData temp in ShopData.m_PetShopList)
            {
                tk2dUILayout newItem = Instantiate(m_BasePetItem) as tk2dUILayout;
                // Pet items are not filled when created; the loop below fills them.
                m_PetShopArea.ContentLayoutContainer.AddLayoutAtIndex(newItem, tk2dUILayoutItem.FixedSizeLayoutItem(), m_PetShopArea.ContentLayoutContainer.ItemCount);
                newItem.transform.localPosition = new Vector3(newItem.transform.localPosition.x, newItem.transform.localPosition.y, 0);
                m_PetShopArea.ContentLength = m_PetShopArea.MeasureContentLength();
            }
             // As with roles, a trailing scene object follows the pets and is skipped by the Count
             // - 1 below.
             m_PetShopArea.ContentLayoutContainer.AddLayoutAtIndex(m_LastBasePetObj, tk2dUILayoutItem.FixedSizeLayoutItem(), m_PetShopArea.ContentLayoutContainer.ItemCount);
        }
        for (int i = 0; i < m_PetShopArea.ContentLayoutContainer.layoutItems.Count - 1; i++)
        {
            m_PetShopArea.ContentLayoutContainer.layoutItems[i].layout.GetComponent<ShopRolePetItem>().ReFresh(ShopData.m_PetShopList[i]);
        }
        m_PetShopArea.ContentLength = m_PetShopArea.MeasureContentLength();
    }
    void _InitGoldShop()
    {
        if (m_GoldShopArea.ContentLayoutContainer.ItemCount <= 0)
        {
            foreach (GoodsData temp in ShopData.m_GoldShopList)
            {
                tk2dUILayout newItem = Instantiate(m_BaseGoldItem) as tk2dUILayout;
                m_GoldShopArea.ContentLayoutContainer.AddLayoutAtIndex(newItem, tk2dUILayoutItem.FixedSizeLayoutItem(), m_GoldShopArea.ContentLayoutContainer.ItemCount);
                newItem.transform.localPosition = new Vector3(newItem.transform.localPosition.x, newItem.transform.localPosition.y, 0);
                m_GoldShopArea.ContentLength = m_GoldShopArea.MeasureContentLength();
            }
        }
        for (int i = 0; i < m_GoldShopArea.ContentLayoutContainer.layoutItems.Count; i++)
        {
            // Gold items use ShopHpItem like HP items and are refreshed on every opening.
            m_GoldShopArea.ContentLayoutContainer.layoutItems[i].layout.GetComponent<ShopHpItem>().ReFresh(ShopData.m_GoldShopList[i]);
        }
    }
    /// <summary>
    /// Adds one item per diamond entry without checking the container, so it must only run on an
    /// empty list, as Show ensures. Each item is filled once, here.
    /// </summary>
    void _InitDiamondShop()
    {
        foreach (GoodsData temp in ShopData.m_DiamondShopList)
        {
            tk2dUILayout newItem = Instantiate(m_BaseDiamondItem) as tk2dUILayout;
            newItem.gameObject.GetComponent<ShopHpItem>().ReFresh(temp);
            m_DiamondShopArea.ContentLayoutContainer.AddLayoutAtIndex(newItem, tk2dUILayoutItem.FixedSizeLayoutItem(), m_DiamondShopArea.ContentLayoutContainer.ItemCount);
            newItem.transform.localPosition = new Vector3(newItem.transform.localPosition.x, newItem.transform.localPosition.y, 0);
            m_DiamondShopArea.ContentLength = m_DiamondShopArea.MeasureContentLength();
        }
    }
}
