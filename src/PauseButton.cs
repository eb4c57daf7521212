/*
 * Click handler for pause menu buttons, told apart by GameObject name. The main button loads scene
 * 2 behind a loading overlay, and the continue button closes the board and resumes after a three
 * second animation.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
	
	public PauseButton()
	{
		
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
        if (AppQuit.WinNow)
        {
            return;
        }
        if (transform.name == "MainButton")
		{
			BalanceManager.getInstance().m_Board.m_LoadingObj.SetActive(true);
            Application.LoadLevelAsync(2);
            Debug.Log("MainButton");
        }else if ( transform.name == "ContinueButton")
        {
            PauseManager.getInstance().Show(false);
			PauseManager.getInstance().m_Board.m_animation.SetActive(true);
            Invoke("_invoke", 3.0f);
        }
		
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
    }

    private void _invoke()
    {
        // The game stays paused during the 3 second wait and unpauses only here, when the
        // countdown animation is hidden.
        GameData._GamePause = false;
		PauseManager.getInstance().m_Board.m_animation.SetActive(false);
	}
}
