/*
 * Shows a panel of three secret shop offers drawn at random from ShopData's refreshed goods list.
 * The panel opens with an elastic scale-up from half size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SecretShopBoard : MonoBehaviour
{
    public List<SecretShopItem> m_SecretShopItemList;

	private void Awake()
	{
        SecretShopManager.getInstance().m_Board = this;
        gameObject.SetActive(false);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

    public void Show(bool b)
    {
        if (!b)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        ReFresh();
        // The scale is set to half before animating to full size over 0.6 seconds.
        transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
        AnimateScale.Do(this.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f, 0.0f, null, null);
	}

    public void ReFresh()
    {
        // Picks three distinct indices by redrawing until they differ, so the goods list must hold
        // at least three entries. For example, count 5 might give 2, 4 and 0.
        int count = ShopData.ReFreshSecreGoodsList();
        int rand1 = UnityEngine.Random.Range(0, count);
        int rand2 = rand1;
        while (rand1 == rand2)
        {
            rand2 = UnityEngine.Random.Range(0, count);
            if (rand1 != rand2)
            {
                break;
            }
        }
        int rand3 = rand2;
        while (rand3 == rand2 || rand3 == rand1)
        {
            rand3 = UnityEngine.Random.Range(0, count);
            if (rand1 != rand3 && rand2 != rand3)
            {
                break;
            }
        }
        m_SecretShopItemList[0].ReFresh(ShopData.m_SecreGoodsList[rand1]);
        m_SecretShopItemList[1].ReFresh(ShopData.m_SecreGoodsList[rand2]);
        m_SecretShopItemList[2].ReFresh(ShopData.m_SecreGoodsList[rand3]);
    }
}
