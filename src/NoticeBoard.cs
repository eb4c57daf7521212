/*
 * Popup that shows a notice text. It registers itself with the notice manager at Awake and starts
 * hidden. Show(true) scales it in from half size with an elastic ease.
 */
using UnityEngine;

public class NoticeBoard : MonoBehaviour
{
    public tk2dTextMesh m_NoticeLabel;

    void Awake()
    {
        NoticeManager.getInstance().m_Board = this;
        gameObject.SetActive(false);
    }

    public void Show(bool b)
    {
        gameObject.SetActive(b);
        if (!b)
        {
            return;
        }
        transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.6f, 0.0f, null, null);
    }
}
