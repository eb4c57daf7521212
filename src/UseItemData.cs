using UnityEngine;

public enum ITEMUSETYPE
{
	AddScore = 1,		//加分数
	SizeScore = 2,		//大天使 金色光环
	SlowDown = 3,		//减速
	MoveLin = 4,		//平移
	SlowTime = 5,		//子弹加速
	TurnLine = 6,		//变线
	TurnAngle = 7,		//变角度
	MakeInvincible = 8,	//无敌
	LowSpeeTime = 9,	//长时间低速
	showX = 10,			//在天使头部显示X
	ShowBossBoom = 11,	//遇到BOSS时，爆炸特效
	ShowOtherRole = 12,	//显示另一只天使
	ShowPanter = 13,	//显示叛徒
	addmoreDriver = 14, //增加无限残机
	Money=15,			//经验值加成
	HoldPickUp =16,     //磁力吸收
	CoinNum= 17,		//金币加成
	oneKeyPickUp= 18,	//一键回收金币
	ADD_SHOW, BECOMEGOLD, BEGIN_FASTFLY, DEATH_FLY, DEATH_RELAY, FASTFIY, MAGNET, MONSTERBECOMEGOLD, PROTECT, RANDOM_ADD, RANDOM_ITEM, RANDOM_PET,
}

public class UseItemData
{
	public int m_ID = 0;
	public ITEMUSETYPE m_Type = 0;
	public string m_NameKey = string.Empty;
	public string m_ItemTipsKey = string.Empty;
	public string m_IconName = string.Empty;
	public int m_Money = 0;
	public int m_Diamond = 0;
	public int m_TypeValue = 0;
	public float m_TypeValue2 = 0.0f;
}
