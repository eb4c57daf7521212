/*
 * Click handler for settings buttons that routes by its own name and its parent's name. A
 * CloseButton under FeedBackBoard hides the feedback panel, and any other button there sends
 * feedback. A CloseButton elsewhere closes the settings board, and any other button opens the
 * feedback panel.
 */
using UnityEngine;

public class SetUpGameButton : MonoBehaviour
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
        if (transform.parent.name == "FeedBackBoard")
        {

            if (this.name == "CloseButton")
            {
                SetUpGameManager.getInstance().m_Board.m_FeedBackObj.SetActive(false);

                
            }
            else
            {
                SetUpGameManager.getInstance().SendFeed();
               
            }
        }
        else
        {
            
            if (this.name == "CloseButton")
            {
                SetUpGameManager.getInstance().Show(false);
               
            }
            else
            {
                SetUpGameManager.getInstance().m_Board.ShowFeedObj();
                
               

            }
            
        }
        // The cancel sound plays for every unlocked click.
        GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_cancel");
    }
}
