/*
 * Main menu screen showing the selected role and pet models, the player's current tasks and
 * task-gift progress, with optional buttons switched on by channel and config flags. Awake
 * registers the board with MainGameManager and builds it through Init, which Show(true) repeats on
 * each return to the screen. Init destroys the role and pet models and rebuilds them 0.2 s later
 * through _invko and ReFreshMod. Show animates the effect objects in or out and keeps
 * GameManager.OpUnLock false until the line animation ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainGameBoard : MonoBehaviour {

	public GameObject Effect;
	public GameObject LineEffect;
	public GameObject hao_obj;
	public GameObject VipAnimation;

	public GameObject unFinishObj;
	
	//人物名称
	public tk2dTextMesh m_NameLabel;
	public tk2dTextMesh m_NameTips;
	
	public GameObject RoleObj;
	
	//角色Mode
	public Vector3 m_RolePos;
	public Vector3 m_PetPos;
	public GameObject m_MoveObj;

	//角色
	public GameObject m_Role;
	public GameObject m_Pet;
	
	public GameObject m_TaskGiftObj;
	
	//任务
	public List<PauseTaskItem> m_TaskItemList;

	public GameObject m_OpenUrlButton;
	public GameObject m_VipButton;
	public GameObject m_NewCardButton;

    GameObject taskrollObj;
	
	// Use this for initialization
	void Awake () {
		// Task configurations are built before Init reads task data in ReFreshTask.
		BuildTaskConfigurations.getInstance().GetTaskConfigurations();
		MainGameManager.getInstance().m_Board = this;
		PlayerData.getInstance().LoadData();
		
		if(PlayerData.getInstance().m_Vip == 1)
		{
			hao_obj.SetActive(true);
		}
		else
		{
			hao_obj.SetActive(false);
		}
		
		// Optional buttons start hidden; Init turns on only those the channel and config flags
		// allow.
		m_OpenUrlButton.SetActive(false);
		m_NewCardButton.SetActive(false);
		m_VipButton.SetActive(false);
		unFinishObj.SetActive(false);
		
		Init();
		
		ShopManager.getInstance().m_FromBoard = FROMBOARD.MAINGAME;
	}
	
	void Start () {
		
	}
	
	
	void Update () 
	{

	}

	//角色/精灵/任务初始化
	void Init()
	{
		if(GameConfig.Channel == GameChannel.Channel_Telecom)
		{
			m_OpenUrlButton.SetActive(true);
		}
		
    	if(GameConfig.HaveVip == 1)
    	{
    		m_VipButton.SetActive(true);
    	}
    	if(GameConfig.HaveNewCard == 1 && PlayerData.getInstance().m_NewCard == 0)
    	{
    		m_NewCardButton.SetActive(true);
    	}
    	
    	if(PlayerData.getInstance().m_Vip == 1)
		{
    		// The VIP butterfly plays one of two animations depending on CheckGetVipRewardDate.
    		if(PlayerData.getInstance().CheckGetVipRewardDate() == false)
    		{
				VipAnimation.GetComponent<Animation>().Play("vip_butterAnimation");
    		}
			else
			{
				VipAnimation.GetComponent<Animation>().Play("vip_butter2Animation");
			}
		
			hao_obj.SetActive(true);
		}
		else
		{
			hao_obj.SetActive(false);
		}
		
		ReFreshTask();
		
		// Unity defers Destroy to the end of the frame; the new models are created 0.2 s later by
		// _invko.
		Destroy(m_Role);
		Destroy(m_Pet);
		Invoke("_invko", 0.2f);
	}
	public void ReFreshTask()
	{	
		for (int i = 0; i < m_TaskItemList.Count; i++)
        {
			// Task items pair with TaskData.m_CurrentTaskList by index, so that list needs at
			// least as many entries as m_TaskItemList.
			m_TaskItemList[i].ReFresh(TaskData.m_CurrentTaskList[i]);
        }
		
		// Once the finished-task count reaches the threshold of the current grow gift, the ready
		// animation plays; on the last gift index the count is reset to 0 and the normal animation
		// plays instead. For example, with three gifts and index 2, reaching its threshold resets
		// the count.
		if(PlayerData.getInstance().m_FinishTaskNum >= TaskData.m_GrowTaskGiftList[PlayerData.getInstance().m_GrowTaskGiftIndex].m_TaskNum)
		{
			if(PlayerData.getInstance().m_GrowTaskGiftIndex >= TaskData.m_GrowTaskGiftList.Count - 1)
			{
				PlayerData.getInstance().m_FinishTaskNum = 0;
				m_TaskGiftObj.GetComponent<Animation>().Play("taskgift_Animation");
			}
			else
			{
				m_TaskGiftObj.GetComponent<Animation>().Play("taskgift_02Animation");
			}
		}
		else
		{
			m_TaskGiftObj.GetComponent<Animation>().Play("taskgift_Animation");
		}
		
	}
	void _invko()
	{
		ReFreshMod();
	}
	
	public void ReFreshMod()
	{
		m_NameLabel.text = PlayerData.getInstance().GetPlayerInformation(PlayerData.getInstance().m_CurrentSelectRoleID).ShowName;
		m_NameTips.text = PlayerData.getInstance().GetPlayerInformation(PlayerData.getInstance().m_CurrentSelectRoleID).Descriptions;
		
		if(m_Role != null)
		{
			Destroy(m_Role);
		}
		foreach (GlobalConfigData.Player _player in GlobalConfigData._Players)
		{
			if(PlayerData.getInstance().m_CurrentSelectRoleID == _player.ID)
			{
				// The role prefab is loaded from Resources under UI_Prefabs by the config's
				// PrefabName, placed at m_RolePos with z fixed at 5, scaled 2.2 and parented to
				// m_MoveObj.
				Object _obj = Resources.Load("UI_Prefabs/"+_player.PrefabName);
				
                m_Role = Instantiate(_obj) as GameObject;
                m_Role.transform.localPosition = new Vector3(m_RolePos.x, m_RolePos.y, 5);
                m_Role.transform.localScale = new Vector3(2.2f, 2.2f, 1);
				
				Loop.PlayerID = PlayerData.getInstance().m_CurrentSelectRoleID;
				
				m_Role.transform.parent = m_MoveObj.transform;
				
				break;
			}
		}
		
		Destroy(m_Pet);
		// A pet ID of 0 means no pet, so none is created; the pet is not parented to m_MoveObj.
		if(PlayerData.getInstance().m_CurrentSelectPetID != 0)
		{
			foreach (GlobalConfigData.Pet _player in GlobalConfigData._Pets)
			{
				if(PlayerData.getInstance().m_CurrentSelectPetID == _player.ID)
				{
					Object _obj = Resources.Load("UI_Prefabs/"+_player.PrefabName);
					
	                m_Pet = Instantiate(_obj) as GameObject;
	                m_Pet.transform.localPosition = new Vector3(m_PetPos.x, m_PetPos.y, 5);
					
					Loop.PetID = PlayerData.getInstance().m_CurrentSelectPetID;
				break;
				}
			
			}
		}
	}
	
	public void Show(bool b, EZAnimation.CompletionDelegate del)
    {
		
		
		// Input stays locked until RemoveLock runs at the end of the line animation.
		GameManager.getInstance().OpUnLock = false;
        if (!b)
        {
			
			if(m_Role != null)
			{
				m_Role.SetActive(false);
			}
			if(m_Pet != null)
			{
				m_Pet.SetActive(false);
			}
			
			Effect.transform.localRotation = new Quaternion(0f, 0f, 0f, 0);
			Effect.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			// Hiding turns Effect from 0 to 90 degrees about Y and shrinks it to half size over
			// 0.2 s; del runs when the rotation finishes.
			AnimateRotation.Do(Effect, EZAnimation.ANIM_MODE.To, new Vector3(0, 90, 0),
            	EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0, null , del);
			
			Effect.transform.localScale = new Vector3(1f, 1f, 1);
			AnimateScale.Do(Effect, EZAnimation.ANIM_MODE.To, new Vector3(0.5f, 0.5f, 1),
            	EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0, null , null);	
			
			LineEffect.transform.localPosition = new Vector3(0, 0, 0);
			AnimatePosition.Do(LineEffect, EZAnimation.ANIM_MODE.To, new Vector3(6f, 0, 0),
            	EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f,0, null , MainGameManager.getInstance().RemoveLock);
		
			return;
        }
		// Showing reactivates the board, rebuilds it with Init and plays the hide animations in
		// reverse.
		ShopManager.getInstance().m_FromBoard = FROMBOARD.MAINGAME;
		gameObject.SetActive(true);
		Init();
		
		Effect.transform.localRotation = new Quaternion(0f, 0f, 0f, 0);
		Effect.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		AnimateRotation.Do(Effect, EZAnimation.ANIM_MODE.To, new Vector3(0, 0, 0),
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0,null , null);
		
		Effect.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		AnimateScale.Do(Effect, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1),
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0,null , null);	
		
		LineEffect.transform.localPosition = new Vector3(6f, 0f, 0);
		AnimatePosition.Do(LineEffect, EZAnimation.ANIM_MODE.To, new Vector3(0f, 0, 0),
			EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.2f, 0, null , MainGameManager.getInstance().RemoveLock);
		
		m_Role.SetActive(true);
    }
	
	
	public void ReFreshTaskAnimation()
	{
		// The three task items roll at 0, 0.4 and 0.8 s, so m_TaskItemList needs at least three
		// items.
		m_TaskItemList[0].RollTask();
		Invoke("_invokeRollTask2", 0.4f);
		Invoke("_invokeRollTask3", 0.8f);
	}
	void _invokeRollTask2()
	{
			m_TaskItemList[1].RollTask();
	}
	void _invokeRollTask3()
	{
			m_TaskItemList[2].RollTask();
	}
}
