/*
 * Hides the notice popup with a cancel sound, only while GameManager's OpUnLock is true.
 */
using UnityEngine;

public class NoticeBoardButton : MonoBehaviour
{
    void OnClick()
    {
        if (!GameManager.getInstance().OpUnLock) return;
        NoticeManager.getInstance().Show(false);
        GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
    }
}
