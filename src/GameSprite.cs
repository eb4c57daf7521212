using UnityEngine;

public class GameSprite : MonoBehaviour {

	public bool			Standalone = true;//是否是站立模式（直接置于关卡中）
	public int 			ID;
	public int 			Mark;
	public bool 		Static;
	public Transform	myTrans;
	public Vector3      myPos = Vector3.zero;
	public GameObject	Pet;
	public float		UpperLimit;
	public float		LowerLimit;
	public float		LineSpeed;
	public float		UpDownSpeed;
	public string       PrefabName = string.Empty;
	
	public bool			CanChange;
	public int			ChangeID;
	public string       ChangeActor = string.Empty;
	public int			Level;
	public string       ChangeOthersType = string.Empty;
	public string       Feature = string.Empty;
	
	public string			EnemysFolder = "Prefabs/Enemys/";
	public string			GoodiesFolder = "Prefabs/Goodies/";
	public string       ActorType = string.Empty;
	public bool			UpDownFlag = true;
	
	public float		RunDistancePlus;	
	public float		ShellTimePlus;		
	public float		MagnetTimePlus;		
	public float		GoldTimePlus;
	public float		BadTimePlus;
	public float		BigTimePlus;
	public bool			PopupMark;
    private float       SuckSpeed = 15;
    private float       w_SuckSpeed = 7;
    private float       r_SuckSpeed = 15;
    public string       DieSound = string.Empty;
    public string       EatedSound = string.Empty;
	
	//初始化相关
	public bool			HasInit = false;
    public string       SpriteChgEffect = "Prefabs/Effects/SpriteChgEffect";
	
	/////////////针对AI相关数据
	public Transform 	PlayerTrans;
	
	/////////音效相关
	public bool			PlayOnceSound = false;
	
	//change相关
	public bool			AfterChange = false;

	// Use this for initialization
	void Start ()
	{
		myTrans = transform;
		myPos = myTrans.position;
        Pet = GameObject.FindGameObjectWithTag("Pet");

		if(AfterChange)
		{
			GameObject effect = Resources.Load(SpriteChgEffect,typeof(GameObject)) as GameObject;
			GameObject effectgo = (GameObject)Instantiate(effect,transform.position,Quaternion.identity);
			effectgo.GetComponent<ChangeEffect>().SpriteTrans = transform;
		}
	}

	// Update is called once per frame
	void FixedUpdate ()
	{
        Init();

		if(!Loop._HasBeginAnim)
			return ;
		
		if(GameData._GamePause)
			return ;

        if (GameData._GameDiePause)
            return;

        if (ReviveManager.getInstance().m_Board.gameObject.activeSelf)
            return;

        if (BalanceManager.getInstance().m_Board.gameObject.activeSelf)
            return;

		if(GameData._DebugMode)
			return ;

		if(ActorType == "Other")
			return ;

        if (Pet == null)
        {
            Pet = GameObject.FindGameObjectWithTag("Pet");
        }

		if(GameObject.FindGameObjectWithTag("Player") != null)
		{
			PlayerTrans = GameObject.FindGameObjectWithTag("Player").transform;
		}

        if (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning || GameData._N_Running)
		{
            SuckSpeed = r_SuckSpeed;
		}
		else
		{
            SuckSpeed = w_SuckSpeed;
		}


        if ((GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning || GameData._Magnet || GameData._N_Running || GameData._N_Magnet))
		{
			
			if(ActorType != "Enemy")
			{
				if(GameObject.FindGameObjectWithTag("Player") != null)
				{
					PlayerTrans = GameObject.FindGameObjectWithTag("Player").transform;
				}
				
				if(PlayerTrans!=null)
				{					
					if(transform.position.x - PlayerTrans.position.x<5)
					{
						transform.position += new Vector3((PlayerTrans.position.x - transform.position.x)*Time.fixedDeltaTime*SuckSpeed,
				                                	 	  (PlayerTrans.position.y - transform.position.y)*Time.fixedDeltaTime*SuckSpeed,0);
						return ;
					}
				}
			}
		}

		if(Standalone)
		{
			if(HasInit)
			{
				//横向移动
                if (GameData._Running || GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning || GameData._N_Running)
				{
					transform.position += GameData._RunSpeed/GameData._NormalSpeed*GameData._SpeedRate*Vector3.left*LineSpeed;
				}
				else
				{
					transform.position += Vector3.left*GameData._SpeedRate*LineSpeed;
				}
				
                //Y轴移动
				if(!Static)
				{
					if(UpDownFlag)
					{
						if(transform.position.x < 7)
						{
							transform.position += Vector3.up*UpDownSpeed*Time.deltaTime;
						}
					}
					else if(!UpDownFlag)
					{
                        if (transform.position.x < 7)
						{
							transform.position += Vector3.down*UpDownSpeed*Time.deltaTime;
						}
					}
				}
			}		
			
			if(transform.position.y>=myPos.y+UpperLimit)
			{
				UpDownFlag = false;
				
			}
			if(transform.position.y<=myPos.y+LowerLimit)
			{
				UpDownFlag = true;
			}
		}
		
		if(GameData._Gold || GameData._N_Gold)
		{
			Change_Actor("Gold");
		}
		
		if(GameData._Bad || GameData._N_Bad)
		{
			Change_Actor("Bad");
		}

		if(Standalone)
		{
			if(transform.position.x<-10)
            {
                Destroy(gameObject);
            }
		}
		else
		{
			if(transform.position.x<-20)
            {
                Destroy(gameObject);
            }
		}
	}
	
	//初始化
	void Init()
	{
		if(HasInit)
			return ;
		
		HasInit = true;
		
		if(ActorType == "Enemy")
		{
			if(GlobalConfigData._Enemys.Count>0)
			{
				foreach(GlobalConfigData.Enemy obj in GlobalConfigData._Enemys)
				{
					if(obj.ID == ID)
					{
						Mark = obj.Mark;
						Static = obj._Static;
						UpperLimit = obj.UpperLimit;
						LowerLimit = obj.LowerLimit;
						UpDownSpeed = obj.UpDownSpeed;
						LineSpeed = obj.LineSpeed;
						PrefabName = obj.PrefabName;
						CanChange = obj.CanChange;
						ChangeID = obj.ChangeID;
						ChangeActor = obj.ChangeActor;
						Level = obj.Level;
						ChangeOthersType = obj.ChangeOthersType;
						Feature = obj.Feature;
                        DieSound = obj.DieSound;
						PopupMark = obj.PopupMark;
						break;
					}
				}
			}
		}
		if(ActorType == "Goodie" || ActorType == "Other")
		{
			if(GlobalConfigData._Goodies.Count>0)
			{
				foreach(GlobalConfigData.Goodie obj in GlobalConfigData._Goodies)
				{
					if(obj.ID == ID)
					{
						Mark = obj.Mark;
						Static = obj._Static;
						UpperLimit = obj.UpperLimit;
						LowerLimit = obj.LowerLimit;
						UpDownSpeed = obj.UpDownSpeed;
						LineSpeed = obj.LineSpeed;
						PrefabName = obj.PrefabName;
						CanChange = obj.CanChange;
						ChangeID = obj.ChangeID;
						ChangeActor = obj.ChangeActor;
						Level = obj.Level;
						
						ChangeOthersType = obj.ChangeOthersType;
						Feature = obj.Feature;
						
						RunDistancePlus = obj.RunDistancePlus;
						ShellTimePlus = obj.ShellTimePlus;
						MagnetTimePlus = obj.MagnetTimePlus;
						GoldTimePlus = obj.GoldTimePlus;
						BigTimePlus = obj.BigTimePlus;
						BadTimePlus= obj.BadTimePlus;
						PopupMark = obj.PopupMark;
                        EatedSound = obj.EatedSound;
						break;
					}
				}
			}
		}
	}
	
	//转变自己的prefab
	void Change_Actor(string changetype)
	{
		if(changetype == "Gold")
		{
			if(PlayerTrans!=null)
			{
				if(transform.position.x-PlayerTrans.position.x<4&& ActorType == "Enemy" && CanChange)
				{
					if(GlobalConfigData._Goodies.Count>0)
					{
						for (int k=0;k<GlobalConfigData._Goodies.Count;k++)
						{
							if(GlobalConfigData._Goodies[k].ID == ChangeID)
							{
								GameObject changeprefab = Resources.Load(GoodiesFolder+GlobalConfigData._Goodies[k].PrefabName, typeof(GameObject))as GameObject;
								GameObject goclone = (GameObject)Instantiate(changeprefab, transform.position, Quaternion.identity); 
								goclone.GetComponent<GameSprite>().UpDownFlag = UpDownFlag;
								goclone.GetComponent<GameSprite>().AfterChange = true;
								break;
							}
						}
					}
                    Destroy(gameObject);
				}
			}
		}
		if(changetype == "Bad")
		{
			if(PlayerTrans!=null)
			{
				if(transform.position.x-PlayerTrans.position.x<4&& ActorType == "Goodie" && CanChange)
				{
					if(GlobalConfigData._Enemys.Count>0)
					{
						for (int k=0;k<GlobalConfigData._Enemys.Count;k++)
						{
							if(GlobalConfigData._Enemys[k].ID == ChangeID)
							{
								GameObject changeprefab = Resources.Load(EnemysFolder+GlobalConfigData._Enemys[k].PrefabName, typeof(GameObject))as GameObject;
								GameObject goclone = (GameObject)Instantiate(changeprefab, transform.position, Quaternion.identity); 
								goclone.GetComponent<GameSprite>().UpDownFlag = UpDownFlag;
								goclone.GetComponent<GameSprite>().AfterChange = true;
								break;
							}
						}
					}
					Destroy(gameObject);
				}
			}
		}
	}
	
	//被吃了
	public void EatMe()
	{
#if !UNITY_EDITOR
		if(GameData._DebugMode)
			return ;
#endif

        if (transform.FindChild("Body") == null)
            return ;

        GameObject body = transform.FindChild("Body").gameObject;

        if (body != null)
        {
            body.SetActive(false);
        }
        else
        {
            return ;
        }


        Transform particleTrans = transform.FindChild("Particles");
        if (particleTrans == null)
            return;

        GameObject particle = particleTrans.gameObject;

        if (particle != null)
        {
            particle.SetActive(true);
        }
        else
        {
            return;
        }

        Invoke("Dead", 2f);
	}
	
	//死亡函数
	void Dead()
	{
        Destroy(gameObject);
	}
	
	//销毁
	void FinishDisplay()
	{
        Destroy(gameObject);
	}
	
	void OnTriggerEnter(Collider other)
	{
#if !UNITY_EDITOR
		if(GameData._DebugMode)
			return ;
#endif
		if(GameData._N_Hide)
			return;
		
		//防御道具效果屏蔽敌人
		if(other.gameObject.tag == "Shell" && ActorType == "Enemy")
		{
			//敌人增加死亡动作				
			if (animation[PrefabName + "_die"] != null)
			{
				animation.Play(PrefabName + "_die");
			}
            
			//禁用collider
			gameObject.collider.enabled = false;
			
			PlayerBase.RecodeEatCount(gameObject);
            float mark = Mark * (GameData._EnemyMarkPlus + GameData._Item_EnemyMarkPlus + 1);
            if (Pet != null)
            {
                mark *= Pet.GetComponent<Pet>().EnemyMarkPlus + 1;
            }
            GameData._OnceGameMark += Mathf.CeilToInt(mark);
			
			//这一关吃掉的敌人数量
			GameData._OnceEatAllEnemysCount++;
			FightUiManager.getInstance().SetMark();
			FightUiManager.getInstance().ShowSignSorce();
			if(PopupMark)
			{
				FightUiManager.getInstance().ShowFlyLabel(Mathf.CeilToInt(mark),transform.position);
			}
			//敌人死亡音效
			if (!PlayOnceSound) {
				PlayOnceSound = true;
                GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound(DieSound);
			}
            TaskData.CheckCurrentGrowTaskisFinish();
            return;
		}

		if(other.gameObject.layer == 12)
		{
			if(ActorType == "Enemy")
			{
				if((Loop.CatId == 1 && Level<GameData._PlayerLevel) || (GameData._Shell || GameData._Running
					|| GameData._BeginRunning || GameData._DieRunning || GameData._DeadNexgRunning || GameData._N_Running))
				{
					iTween.ShakePosition(Camera.main.gameObject,Vector3.one*0.2f,0.5f);
					//敌人增加死亡动作
					if (animation[PrefabName + "_die"] != null)
					{
						animation.Play(PrefabName + "_die");
					}
					
					//禁用collider
					gameObject.collider.enabled = false;
					
					PlayerBase.RecodeEatCount(gameObject);
                    float mark = Mark * (GameData._EnemyMarkPlus + GameData._Item_EnemyMarkPlus + 1);
                    if (Pet != null)
                    {
                        mark *= Pet.GetComponent<Pet>().EnemyMarkPlus + 1;
                    }
                    GameData._OnceGameMark += Mathf.CeilToInt(mark);

					//这一关吃掉的敌人数量
					GameData._OnceEatAllEnemysCount++;
					FightUiManager.getInstance().SetMark();
					FightUiManager.getInstance().ShowSignSorce();
					if(PopupMark)
					{
						FightUiManager.getInstance().ShowFlyLabel(Mathf.CeilToInt(mark),transform.position);
					}
					//敌人死亡音效
					if (!PlayOnceSound) {
						PlayOnceSound = true;
                        GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound(DieSound);
					}

                    TaskData.CheckCurrentGrowTaskisFinish();
				}
				
				if(!PlayerBase.F_Die)
				{					
					if((Level>GameData._PlayerLevel && Loop.CatId == 1) || Loop.CatId==0)
					{
						if(!GameData._Running && !GameData._BeginRunning && !GameData._DieRunning 
                            && !GameData._DeadNexgRunning && !GameData._Shell && !GameData._NoEnemys && !GameData._N_Running)
						{
							gameObject.collider.enabled = false;
							ButtonManager.getInstance().SetSkillButtonEnable(false);
							iTween.ShakePosition(Camera.main.gameObject,Vector3.one*0.3f,1);
							
							//狗狗被吃音效
							if (!PlayOnceSound) {
								PlayOnceSound = true;
                                GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound("r_ch_die");
								GameObject.Find("SoundManager").GetComponent<SoundController>().Stop_Music();
							}
							
							if(GameData._GameShake)
							{
								Handheld.Vibrate();
							}
							PlayerBase.F_Die = true;
                            GameData._GameDiePause = true;
                            Invoke("DieNextStep", 1f);
						}
					}
				}
			}
			if(ActorType == "Goodie")
			{
				PlayerBase.RecodeEatCount(gameObject);
				
				float mark = 0;
				if(Feature == "Star")
				{
                    mark = Mark * (GameData._StarMarkPlus + 1);
                    if (Pet != null)
                    {
                        mark *= Pet.GetComponent<Pet>().StarMarkPlus + 1;
                    }
					GameData._OnceGameMark += Mathf.CeilToInt(mark);
				}
				else if(Feature == "Sugar")
				{
                    mark = Mark * (GameData._BreadMarkPlus + 1);
                    if (Pet != null)
                    {
                        mark *= Pet.GetComponent<Pet>().BreadMarkPlus + 1;
                    }
                    GameData._OnceGameMark += Mathf.CeilToInt(mark);
				}
				else
				{
					GameData._OnceGameMark += Mark;
					mark = Mark;
				}
				FightUiManager.getInstance().SetMark();
				FightUiManager.getInstance().ShowSignSorce();
				EatMe();
				
				//分数统计
                TaskData.CheckCurrentGrowTaskisFinish();
				
				if(PopupMark)
				{
					FightUiManager.getInstance().ShowFlyLabel(Mathf.CeilToInt(mark),transform.position);
				}
				
				if (!PlayOnceSound) {
					PlayOnceSound = true;
                    GameObject.Find("SoundManager").GetComponent<SoundController>().Play_A_Sound(EatedSound);
				}
				
				if(Feature == "Big" && !GameData._N_Big && !GameData._GameLose && !GameData._DieRunning)
				{
					//先判定判定道具优先级
                    GameData._BigTime = GameData._BigTimePlus + BigTimePlus;
                    if (Pet != null)
                    {
                        GameData._BigTime += Pet.GetComponent<Pet>().BigTimePlus;
                    }

                    FightUiManager.getInstance().m_FightUiBoard.ShowBigTimeBar(ID, GameData._BigTime);
					
					if(Loop.CatId == 0)
					{
						GameObject.Find("Manager").GetComponent<Loop>().CatVelocity 
							= GameObject.Find(Loop.PlayerPrefabName+"(Clone)").rigidbody.velocity;
						
						GameObject.Find("Manager").GetComponent<Loop>().CatPos 
							= GameObject.Find(Loop.PlayerPrefabName+"(Clone)").transform.position;
						
						if(GameObject.Find(Loop.PlayerPrefabName+"(Clone)") != null)
						{
							Destroy(GameObject.Find(Loop.PlayerPrefabName+"(Clone)"));
						}
					}
					Loop.CatId = 1;
					GameData._BigStartTime = Time.time;
				}

				//角色逻辑处理start
				if(Feature == "Star")//吃到道具星星
				{
					GameData._TotalEatStars ++;
					if(Loop.CatId == 0)
					{
						GameData._NormalEatStars ++;
						GameData._NormalOnlyEatStars ++;
						GameData._BigOnlyEatStars = 0;
					}
					else
					{
						GameData._BigEatStars ++;
						GameData._BigOnlyEatStars ++;
						GameData._NormalOnlyEatStars = 0;
					}
				}
				
				if(Feature == "Run" && !GameData._N_Running && 
						(!GameData._Running && !GameData._BeginRunning && !GameData._DieRunning && !GameData._DeadNexgRunning) 
					&& !GameData._N_Running && !GameData._GameLose)
				{
					GameData.Running(GameData.RUNNING_TYPE.RUNNING);
                    GameData._RunningLong = RunDistancePlus + GameData._RunningPlus;
					PlayerBase.ShakeFlag = false;
                    if (Pet != null)
                    {
                        GameData._RunningLong += Pet.GetComponent<Pet>().RunDistancePlus;
                    }
					FightUiManager.getInstance().m_FightUiBoard.ShowItemTimeBar(ID,0,(int)GameData._RunningLong,true);
				}
				
				if(Feature == "Magnet" && !GameData._N_Magnet && !GameData._GameLose && !GameData._DieRunning)
				{
					GameData._Magnet = true;
                    GameData._MagnetTime = MagnetTimePlus + GameData._MagnetPlayerPlus + GameData._Item_MagnetTime;
                    if (Pet != null)
                    {
                        GameData._MagnetTime += Pet.GetComponent<Pet>().MagnetTimePlus;
                    }
					GameData._MagnetStartTime = Time.time;
					FightUiManager.getInstance().m_FightUiBoard.ShowItemTimeBar(ID,GameData._MagnetTime,0,false);
				}
				
				if(Feature == "Shell" && !GameData._N_Shell && !GameData._Shell && !GameData._GameLose && !GameData._DieRunning)
				{
					GameData._Shell = true;
                    GameData._ShellTime = ShellTimePlus + GameData._ShellTimePlus;
                    if (Pet != null)
                    {
                        GameData._ShellTime += Pet.GetComponent<Pet>().ShellTimePlus;
                    }
					GameData._ShellStartTime = Time.time;
				}
				
				if(Feature == "Gold" && !GameData._N_Gold && !GameData._N_Bad && !GameData._Bad && !GameData._GameLose)
				{
					GameData._Gold = true;
                    GameData._GoldTime = GameData._GoldTimePlus + GoldTimePlus + GameData._Item_EnemyToGoldTime;
                    if (Pet != null)
                    {
                        GameData._GoldTime += Pet.GetComponent<Pet>().GoldTimePlus;
                    }
					GameData._GoldStartTime = Time.time;
					
					FightUiManager.getInstance().m_FightUiBoard.ShowItemTimeBar(ID,GameData._GoldTime,0,false);
					//金银互换时除去技能条件
					if(Loop.SkillType == "Gold" || Loop.SkillType == "Bad")
					{
						ButtonManager.getInstance().SetSkillButtonEnable(false);
					}
				}
				
				if(Feature == "Bad" && !GameData._N_Gold && !GameData._N_Bad && !GameData._Gold && !GameData._GameLose)
				{					
					GameData._Bad = true;
                    GameData._BadTime = GameData._BadTimePlus + BadTimePlus;
                    if (Pet != null)
                    {
                        GameData._BadTime += Pet.GetComponent<Pet>().BadTimePlus;
                    }
					GameData._BadStartTime = Time.time;
					
					FightUiManager.getInstance().m_FightUiBoard.ShowItemTimeBar(ID,GameData._BadTime,0,false);
					if(Loop.SkillType == "Gold" || Loop.SkillType == "Bad")
					{
						ButtonManager.getInstance().SetSkillButtonEnable(false);
					}
				}
				//角色逻辑处理end

                if (transform.FindChild("Particles") == null)
                {
                    Destroy(gameObject);
                }
			}
		}
	}

    //死亡动作下一步
    void DieNextStep()
    {
        GameData._GameDiePause = false;
        TaskData.CheckCurrentGrowTaskisFinish();
    }
}
