/*
 * Settings toggle for music, sound or vibration, chosen by m_Type. The mark sprite is white while
 * the option's PlayerData flag is 0 and clear while it is 1. A click flips the flag, the mark and
 * the matching GameData switch together, then plays a sound and saves.
 */
using UnityEngine;

public class SetUpClickButton : MonoBehaviour
{
    public BUTTON_TYPE m_Type;
    public tk2dSprite m_mark;

    void Awake()
    {
        // The mark starts hidden, so ReFresh must run before it can show the stored state.
        m_mark.color = Color.clear;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Re-reads the stored flag so the mark matches it; SetUpGameBoard.Show calls this on each of
    /// its three buttons every time it opens.
    /// </summary>
    public void ReFresh()
    {
        // Cleared first so that a type outside the three cases leaves the mark hidden.
        m_mark.color = Color.clear;
        switch (m_Type)
        {
            case BUTTON_TYPE.muisc:
                if (PlayerData.getInstance().m_OpenMuisc == 0)
                {
                    m_mark.color = Color.white;
                }
                break;
            case BUTTON_TYPE.sound:
                if (PlayerData.getInstance().m_OpenSound == 0)
                {
                    m_mark.color = Color.white;
                }
                break;
            case BUTTON_TYPE.shock:
                if (PlayerData.getInstance().m_OpenShock == 0)
                {
                    m_mark.color = Color.white;
                }
                break;
        }
    }
    private void OnClick()
    {
        // Clicks are ignored while GameManager.OpUnLock is false.
        if (!GameManager.getInstance().OpUnLock)
        {
            return;
        }
        switch (m_Type)
        {
            case BUTTON_TYPE.muisc:
                // A flag of 0 means on, so flipping it to 1 turns the option off, hides the mark
                // and clears the GameData switch. The else branch restores all three.
                if (PlayerData.getInstance().m_OpenMuisc == 0)
                {
                    PlayerData.getInstance().m_OpenMuisc = 1;
                    m_mark.color = Color.clear;
                    GameData._GameMusic=false;
                }
                else
                {
                    PlayerData.getInstance().m_OpenMuisc = 0;
                    m_mark.color = Color.white;
                    GameData._GameMusic = true;
                }
                break;
            case BUTTON_TYPE.sound:
                if (PlayerData.getInstance().m_OpenSound == 0)
                {
                    PlayerData.getInstance().m_OpenSound = 1;
                    m_mark.color = Color.clear;
                    GameData._GameSound=false;
                }
                else
                {
                    PlayerData.getInstance().m_OpenSound = 0;
                    m_mark.color = Color.white;
                    GameData._GameSound=true;
                }
                break;
            case BUTTON_TYPE.shock:
                if (PlayerData.getInstance().m_OpenShock == 0)
                {
                    PlayerData.getInstance().m_OpenShock = 1;
                    m_mark.color = Color.clear;
                    GameData._GameShake=false;
                }
                else
                {
                    PlayerData.getInstance().m_OpenShock = 0;
                    m_mark.color = Color.white;
                    GameData._GameShake=true;
                }
                break;

        }
        // The sound and save run for every unlocked click, including a type that matches no case.
        GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
        PlayerData.getInstance().SaveData();
    }
}
