public class CapsuleToysConfigureData
{
	public int GoldEggCost;
	public int SilverEggCost;
	public int BronzeEggCost;
}
