/*
 * Registers itself with the shop manager while waking, then shows a tip with stored button actions
 * until a button hides it.
 */
using UnityEngine;


public class NotEnoughTipsBoard : MonoBehaviour {

    public Callfuc m_OkFuc;
    public Callfuc m_CancelFuc;
    public tk2dTextMesh m_TipsLabel;

  	void Awake () 
    {
        // Registers before hiding itself, so the manager can call Show on the inactive board
        // later.
        ShopManager.getInstance().m_NotEnoughTipsBoard = this;
        this.gameObject.SetActive(false);
    }

    void Start () 
    {

    }

    void Update () 
    {

    }

    public void Show(bool b, Callfuc ok, Callfuc cancel, string tips)
    {
        if (b)
        {
            this.gameObject.SetActive(true);

            m_TipsLabel.text = tips;

            m_OkFuc = ok;
            m_CancelFuc = cancel;
        }
        else
        {
            // Hiding clears the stored actions and text, so the next Show starts fresh.
            m_OkFuc = null;
            m_CancelFuc = null;

            m_TipsLabel.text = string.Empty;

            this.gameObject.SetActive(false);
        }
    }

    void OnOKClick()
    {
        // Runs the action from the latest Show(true, ...), then hides the board.
        m_OkFuc();

        this.gameObject.SetActive(false);
    }

    void OnCancelClick()
    {
        this.gameObject.SetActive(false);
    }

}
