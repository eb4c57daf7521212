using UnityEngine;

public class ShopButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnClick()
    {
        if (!GameManager.getInstance().OpUnLock)
        {
            return;
        }
        ShopManager.getInstance().Show(false, SHOP_TYPE.NONE);
        GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
    }
}
