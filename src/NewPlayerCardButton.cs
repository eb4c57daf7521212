/*
 * Routes clicks on the card panel by object name: CloseButton hides it and GetButton requests the
 * card, each with its own sound. Other names do nothing, and every click is ignored while
 * GameManager's OpUnLock is false.
 */
using UnityEngine;

public class NewPlayerCardButton : MonoBehaviour
{
    void OnClick()
    {
        if (!GameManager.getInstance().OpUnLock) return;

        switch (transform.name)
        {
            case "CloseButton":
                NewPlayerCardManager.getInstance().Show(false);
                GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
                break;
            case "GetButton":
                NewPlayerCardManager.getInstance().GetCard();
                GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
                break;
        }
    }
}
