/*
 * Loads the global and level configuration tables. When the object awakes, it sets the level to 1,
 * clears the lose, start and pause flags in GameData, and clears the shake flag.
 */
using UnityEngine;

/// <summary>
/// 初始化游戏的时候的一些参数处理
/// </summary>
public class InitGame : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        BuildGlobalConfigurations.getInstance().GetGlobelConfigurations();//配置表数据
        BuildLevelConfigurations.getInstance().GetLevelConfigurations();
        GameData._NowLevel = 1;
        GameData._GameLose = false;
        GameData._GameStart = false;
        GameData._GamePause = false;
        PlayerBase.ShakeFlag = false;
		Debug.Log("Init Level..........................");
    }
    void Start()
    {
			
    }

    void Update()
    {
     
		
    }

}
