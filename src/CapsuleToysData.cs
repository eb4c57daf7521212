/// <summary>
/// One prize entry: item ID, amount, draw weight, icon and name key.
/// </summary>
public class CapsuleToysData
{
	public int ID;
	public int Num;
	public int Weight;
	public string IconName = string.Empty;
	public string NameKey = string.Empty;
}
