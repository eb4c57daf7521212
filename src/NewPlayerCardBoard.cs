/*
 * New-player card panel that registers with its manager on wake and starts hidden. When shown, it
 * fills each slot from the configured item list and plays an elastic scale-up from half size over
 * 0.6.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewPlayerCardBoard : MonoBehaviour
{
    public List<NewPlayerCardItem> m_ItemList;

    void Awake()
    {
        NewPlayerCardManager.getInstance().m_Board = this;
        gameObject.SetActive(false);
    }

    public void Show(bool b)
    {
        gameObject.SetActive(b);
        if (!b)
        {
            return;
        }
        // Slots match NewPlayerCardData.ItemList by index, so the list needs at least as many
        // entries as the board has slots.
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            m_ItemList[i].ReFresh(NewPlayerCardData.ItemList[i]);
        }
        transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f, 0.0f, null, null);
    }
}
