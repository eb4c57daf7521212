/*
 * Keeps the home screen's diamond, money and stamina display up to date and runs the stamina
 * refill timer. On wake it registers with ResourceManager, restores hp that recovered while the
 * game was closed, and lets Update count LeftSecond down, adding one hp per
 * GameConfig.RevertLifeTime seconds until hp reaches five. BeginGame spends one hp, starts the
 * timer if it is not running, and uses timed Invoke calls for the effect, the sound and finally
 * loading scene 3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ResourceBoard : MonoBehaviour
{
    public tk2dTextMesh m_DiamondLabel;

    public tk2dTextMesh m_HpLabel;

    public tk2dTextMesh m_MoneyLabel;

    public tk2dTextMesh m_LeftTimeLabel;

    public DateTime m_CurLeftTime;

    /// <summary>
    /// True while the refill countdown is running. Update reads it, and ComputeTime and BeginGame
    /// start it.
    /// </summary>
    public bool isCompute;

    /// <summary>
    /// Seconds left until the next hp point.
    /// </summary>
    private float LeftSecond;

    public GameObject m_LoadingObj;

    public List<GameObject> m_HpObjList;

    public GameObject m_beginGameAnimation;
    public GameObject m_Psys;

    public GameObject m_FightButton;

	private void Awake()
	{
		ResourceManager.getInstance().m_Board = this;
        m_LeftTimeLabel.color = Color.clear;
        ReFeshResource();
        PlayerData.getInstance().LoadHpTime();
        ComputeTime();
        m_beginGameAnimation.SetActive(false);
        m_LoadingObj.SetActive(false);
	}

	private void Start()
	{
	}

	/// <summary>
	/// The label shows whole minutes and seconds; for example, 125.7 seconds shows 2 and 5. At zero
	/// one hp is added; while hp is still below five, a full period restarts and m_LastGameTime is
	/// reset to now.
	/// </summary>
	private void Update()
	{
        if (isCompute)
        {
            m_LeftTimeLabel.color = Color.white;
            if (PlayerData.getInstance().m_Hp < 5)
            {
                m_LeftTimeLabel.text = "体力+1 时间：" + ((int)( LeftSecond / 60)).ToString() + "分" + ((int)(LeftSecond % 60) ).ToString() + "秒";
            }
            else
            {
                m_LeftTimeLabel.color = Color.clear;
                isCompute = false;
            }
            LeftSecond -= Time.deltaTime;
            if (LeftSecond <= 0)
            {
                PlayerData.getInstance().m_Hp++;
                ReFeshResource();
                if(PlayerData.getInstance().m_Hp >= 5)
                {
                    isCompute = false;
                    m_LeftTimeLabel.color = Color.clear;
                }
                else
                {
                    PlayerData.getInstance().m_LastGameTime = System.DateTime.Now;
                    LeftSecond = GameConfig.RevertLifeTime;
                    m_LeftTimeLabel.color = Color.clear;
                }
            }
        }
	}

	/// <summary>
	/// Shows one hp icon per point, capped at five: hp 7 shows five icons and hp 0 shows none.
	/// </summary>
	public void ReFeshResource()
	{
		m_DiamondLabel.text = PlayerData.getInstance().m_Diamonds.ToString();
		m_HpLabel.text = PlayerData.getInstance().m_Hp.ToString();
        foreach (var item in m_HpObjList)
        {
            item.SetActive(false);
        }
        for (int i = 0; i < PlayerData.getInstance().m_Hp;i++ )
        {
            if (i > 4)
            {
                break;
            }
            m_HpObjList[i].SetActive(true);
        }
		m_MoneyLabel.text = PlayerData.getInstance().m_Money.ToString();
	}

    /// <summary>
    /// Turns the whole seconds elapsed since m_LastGameTime into recovered hp. With a 300-second
    /// period and 700 seconds elapsed, addIndex is 2 and passedSeconds is 100, so hp rises by two
    /// and the countdown resumes at 200. A clock earlier than the saved time returns with nothing
    /// changed, and hp is clamped to five.
    /// </summary>
    public void ComputeTime()
    {
        if (PlayerData.getInstance().m_Hp >= 5)
        {
            return;
        }
        TimeSpan MinusTime = DateTime.Now.Subtract(PlayerData.getInstance().m_LastGameTime);

        int deltaTime = MinusTime.Days * 24 * 60 * 60 + MinusTime.Hours * 60 * 60 + MinusTime.Minutes * 60 + MinusTime.Seconds;
        int addIndex = deltaTime / (int)GameConfig.RevertLifeTime;
        int passedSeconds = deltaTime % (int)GameConfig.RevertLifeTime;
        if (deltaTime < 0)
        {
            return;
        }
        if (PlayerData.getInstance().m_Hp < 5)
        {
            PlayerData.getInstance().m_Hp += addIndex;
            if (PlayerData.getInstance().m_Hp >= 5)
            {
                PlayerData.getInstance().m_Hp = 5;
                isCompute = false;
            }
            else
            {
                LeftSecond = GameConfig.RevertLifeTime - passedSeconds;
                isCompute = true;
            }
        }
        // Moves the saved time back by the leftover seconds, so a partly finished period carries
        // over to the next check.
        PlayerData.getInstance().m_LastGameTime = System.DateTime.Now.AddSeconds(-passedSeconds);
        PlayerData.getInstance().SaveHpTime();
        ReFeshResource();
        PlayerData.getInstance().SaveData();
    }

    /// <summary>
    /// When activation is enabled and the game is not activated, reaching the play limit opens the
    /// activation board instead. With no hp left, the main and pre-fight screens close and the HP
    /// shop opens.
    /// </summary>
    public void BeginGame()
    {
        if (GameConfig.HaveActivation == 1 && PlayerData.getInstance().m_Actived == 0)
        {
            if (PlayerData.getInstance().m_PlayTimes >= GameConfig.ActivetionTimesLimte)    
            {
                PreFightManager.getInstance().m_Board.ShowActiveBoard(true);
                return;
            }
        }
        if (PlayerData.getInstance().m_Hp <= 0)
        {
            MainGameManager.getInstance().Show(false, null);
            PreFightManager.getInstance().Show(false,null);
            ShopManager.getInstance().Show(true, SHOP_TYPE.HP);
            return;
        }
        // PlayerData Refresh
        PlayerData.getInstance().m_PlayTimes++;
        PlayerData.getInstance().m_Hp--;
        // Disables the fight button's collider so it cannot be pressed again while the start
        // sequence runs.
        m_FightButton.GetComponent<BoxCollider>().enabled = false;
        // Dropping below five hp starts a fresh full countdown; a timer that is already running
        // keeps its remaining time.
        if(PlayerData.getInstance().m_Hp < 5 && !isCompute)
        {
            isCompute = true;
            PlayerData.getInstance().m_LastGameTime = System.DateTime.Now;
            LeftSecond = GameConfig.RevertLifeTime;
        }
        PlayerData.getInstance().SaveHpTime();
        PreFightManager.getInstance().SettlementAccounts();
        PreFightManager.getInstance().PreFightItemFilter();
        PlayerData.getInstance().m_ReviveTimes = ShopData.m_GameReviveTimesLimt;


        ReFeshResource();
        m_beginGameAnimation.SetActive(true);
        // The particle effect and click sound start after 0.5 seconds, and the scene load starts
        // after 2 seconds.
        Invoke("_Animation", 0.5f);
        Invoke("_Sound", 0.5f);
		Invoke("_BeginGame",2.0f);
	}

    private void _Animation()
    {
        m_Psys.SetActive(true);
    }

	private void _BeginGame()
	{
        m_Psys.SetActive(false);
        m_LoadingObj.SetActive(true);
        PlayerData.getInstance().SaveData();
		Application.LoadLevelAsync(3);
	}

    private void _Sound()
    {
        GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Click");
    }

    public void ShowBeginEffect()
    {
        m_beginGameAnimation.SetActive(true);
    }
}

/// <summary>
/// A lazily created singleton that gives other code access to the registered ResourceBoard.
/// </summary>
public class ResourceManager
{
    static private ResourceManager m_Manager;

    public ResourceBoard m_Board;

    private ResourceManager()
    {
        
    }

    public static ResourceManager getInstance()
    {
        if(m_Manager == null)
        {
            m_Manager = new ResourceManager();
        }
        return m_Manager;
    }

    /// <summary>
    /// Forwards to the board that registered itself in ResourceBoard.Awake.
    /// </summary>
    public void BeginGame()
    {
        m_Board.BeginGame();
    }
}
