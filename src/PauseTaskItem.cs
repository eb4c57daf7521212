/*
 * Shows one gold, silver or bronze growth task and handles claiming its reward. ReFresh binds task
 * data to the labels, then CheckTaskState reads the matching state from PlayerData to show the
 * complete or claimed mark and the get and skip buttons. OnGetButton marks the task claimed,
 * grants the reward, refreshes other boards and saves. RollTask squashes the item, swaps in the
 * current task after 0.2 seconds and grows it back.
 */
using UnityEngine;

public class PauseTaskItem : MonoBehaviour {

	public tk2dSprite m_MedalsIcon;
	public tk2dSprite m_RewardItemSpr;
	public tk2dTextMesh m_RewardNumLabel;
	public tk2dTextMesh m_RewardNameLabel;
	public tk2dTextMesh m_TaskTipsLabel;
	public tk2dSprite m_Complete;
	public tk2dSprite m_Getted;
	public tk2dTextMesh m_GetNumLabel;
	public GrowTaskData m_data;
	public GameObject m_SkipButton;
	/// <summary>
	/// Chooses which PlayerData task state this item reads and writes, and which slot of
	/// TaskData.m_CurrentTaskList RollTask uses.
	/// </summary>
	public TASKLEVEL m_TaskLevel;
	public GameObject m_GetButton;
	
	public PauseTaskItem()
	{

	}
	
	void Awake()
	{
		if ( m_Getted != null)
		{
		}
		if(m_GetButton != null)
		{
		}
	}
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ReFresh(GrowTaskData g)
	{
		if(m_GetButton != null)
		{
			m_GetButton.SetActive(false);
		}
		// Both medal marks are cleared first so a reused item does not carry the previous task's
		// state; CheckTaskState turns the right one back on.
		m_Complete.color = Color.clear;
		m_Getted.color = Color.clear;
		m_data = g;
		m_RewardItemSpr.SetSprite(g.TaskRewardIconName);
		// A reward count of 5 shows as X5 on the main label and as plain 5 on the optional get
		// label.
		m_RewardNumLabel.text = "X" + g.TaskRewardNum.ToString();
		if(m_GetNumLabel != null)
		{
			m_GetNumLabel.text = g.TaskRewardNum.ToString();
		}
		m_RewardNameLabel.text = "任务奖励:" + UiProperties.GetDict( g.TaskRewardNameKey);
		m_TaskTipsLabel.text = UiProperties.GetDict( g.TaskTipsKey);
		
		CheckTaskState();
	}

	/// <summary>
	/// 任务完成后，成就勋章的状态
	/// </summary>
	void SetComplete()
	{
		m_Complete.color = Color.white;
		if(m_GetButton != null)
		{
			m_GetButton.SetActive(true);
		}
	}

	/// <summary>
	/// 任务完成后，成就勋章的状态
	/// </summary>
	void SetGetted()
	{
		m_Getted.color = Color.white;
		if(m_GetButton != null)
		{
			m_GetButton.SetActive(false);
		}
	}

	/// <summary>
	/// 设置 跳过按钮 的状态
	/// </summary>
	void SetShipButton(bool b)
	{
		if (m_SkipButton != null)
		{
			m_SkipButton.SetActive(b);
		}
	}
	
	/// <summary>
	/// 检测 任务完成按钮 的状态 
	/// </summary>
	public void CheckTaskState()
	{
		// The skip button is on by default and is turned off when the task is finished or claimed,
		// or when the player is on the last index of the gold list.
		SetShipButton(true);
		switch (m_TaskLevel)
		{
		case TASKLEVEL.GOLD:
			if( PlayerData.getInstance().m_GrowGoldTaskisState == TASKSTATE.finish)
			{
				SetComplete();
				SetShipButton(false);
			}else if( PlayerData.getInstance().m_GrowGoldTaskisState == TASKSTATE.getted)
			{
				SetGetted();
				SetShipButton(false);
			}
			break;
		case TASKLEVEL.SILVER:
			if( PlayerData.getInstance().m_GrowSilverTaskState == TASKSTATE.finish)
			{
				SetComplete();
				SetShipButton(false);
			}else if( PlayerData.getInstance().m_GrowSilverTaskState == TASKSTATE.getted)
			{
				SetGetted();
				SetShipButton(false);
			}
			break;
		case TASKLEVEL.BRONZE:
			if( PlayerData.getInstance().m_GrowBronzeTaskState == TASKSTATE.finish)
			{
				SetComplete();
				SetShipButton(false);
			}else if( PlayerData.getInstance().m_GrowBronzeTaskState == TASKSTATE.getted)
			{
				SetGetted();
				SetShipButton(false);
			}
			break;
		}
		
		// With 10 gold tasks, index 9 is the last one and hides skip for every tier, since all
		// tiers compare against the gold list's count.
		if ( PlayerData.getInstance().m_GrowTaskIndex == TaskData.m_GoldTaskList.Count - 1)
		{
			SetShipButton(false);
		}
	}
	
	void OnGetButton()
	{
		switch (m_TaskLevel)
		{
		case TASKLEVEL.GOLD:
			PlayerData.getInstance().m_GrowGoldTaskisState = TASKSTATE.getted;
			SetGetted();
			break;
		case TASKLEVEL.SILVER:
			PlayerData.getInstance().m_GrowSilverTaskState = TASKSTATE.getted;
			SetGetted();
			break;
		case TASKLEVEL.BRONZE:
			PlayerData.getInstance().m_GrowBronzeTaskState = TASKSTATE.getted;
			SetGetted();
			break;
		}
		// Reward id 6001 adds to money, 6002 adds to diamonds, and any other id is added as an
		// inventory item.
		switch(m_data.TaskRewardID)
		{
		case 6001:
			PlayerData.getInstance().m_Money += m_data.TaskRewardNum;
			break;
		case 6002:
			PlayerData.getInstance().m_Diamonds += m_data.TaskRewardNum;
			break;
		default:
			PlayerData.getInstance().AddItem( m_data.TaskRewardID, m_data.TaskRewardNum);
			break;
		}

		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("u_open_treasure");

		// Other boards are refreshed before saving so the claimed state and new totals show at
		// once.
		MainGameManager.getInstance().m_Board.ReFreshTask();
		ResourceManager.getInstance().m_Board.ReFeshResource();
		PlayerData.getInstance().ReFreshTask();
		PlayerData.getInstance().SaveData();
	}
	
	/// <summary>
	/// 每日任务，改变勋章图标和任务内容
	/// </summary>
	public void RollTask()
	{
		transform.localScale = new Vector3(1,1,1);
		// Squashes the height to 0 over 0.2 seconds; the invoke delay matches, so the task is
		// swapped while the item is flat.
		AnimateScale.Do(gameObject,EZAnimation.ANIM_MODE.To,
			new Vector3(1f,0,1),EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear),0.2f,0,null,null);
		Invoke("_TaskRollInvoke",0.2f);
	}
	public void _TaskRollInvoke()
	{
		switch (m_TaskLevel)
		{
		case TASKLEVEL.GOLD:
			// Slots 0, 1 and 2 of the current list belong to gold, silver and bronze.
			ReFresh( TaskData.m_CurrentTaskList[0]);
			break;
		case TASKLEVEL.SILVER:
			ReFresh( TaskData.m_CurrentTaskList[1]);
			break;
		case TASKLEVEL.BRONZE:
			ReFresh( TaskData.m_CurrentTaskList[2]);
			break;
		}
		AnimateScale.Do(gameObject,EZAnimation.ANIM_MODE.To,
			new Vector3(1f,1f,1),EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear),0.2f,0,null,null);
	}
	
	/// <summary>
	/// 跳过任务 
	/// </summary>
	void SkipTask()
	{
		GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("S_Water");
		// Opens the skip board with the task text, its diamond cost and its tier as an int.
		MainGameManager.getInstance().m_SkipTaskBoard.Show(UiProperties.GetDict( m_data.TaskTipsKey),m_data.CrossTaskNeedDiamonds,(int)m_data.TaskLevel);
	}
}
