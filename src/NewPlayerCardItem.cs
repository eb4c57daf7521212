/*
 * One reward slot: shows the icon, the title joined with its number, an amount such as X5, and the
 * tip text.
 */
using UnityEngine;

public class NewPlayerCardItem : MonoBehaviour
{
    public tk2dSprite m_Icon;
    public tk2dTextMesh m_TitleLabel;
    public tk2dTextMesh m_NumLabel;
    public tk2dTextMesh m_TipsLabel;

    public void ReFresh(NewPlayerCardItemData data)
    {
        m_Icon.SetSprite(data.m_IconName);
        m_TitleLabel.text = data.m_Title + data.m_TitleNum;
        m_NumLabel.text = "X" + data.m_num;
        m_TipsLabel.text = data.m_Tips;
    }
}
