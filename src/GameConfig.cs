/// <summary>
/// Static game settings: feature switches, activation limit, initial life, life regain time, VIP
/// discount and VIP diamond reward.
/// </summary>
public static class GameConfig
{
	public static int Version = 1;
	public static GameChannel Channel = GameChannel.Channel_Telecom;
	public static int HaveVip = 1;
	public static int HaveNewCard = 1;
	public static int HaveActivation = 1;
	public static int ActivetionTimesLimte = 3;
	public static int InitLife = 5;
	public static float RevertLifeTime = 300f;
	public static float VipDiscount = 0.8f;
	public static int VipRewardDiamonds = 10;
}
