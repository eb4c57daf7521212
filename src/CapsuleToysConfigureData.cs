/// <summary>
/// Per-egg cost and cost-type values read from CapsuleToysConfigure.
/// </summary>
public class CapsuleToysConfigureData
{
	public int GoldEggCost;
	public int SilverEggCost;
	public int BronzeEggCost;
	public int GoldEggCostType;
	public int SilverEggCostType;
	public int BronzeEggCostType;
}
