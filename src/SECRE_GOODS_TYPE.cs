/// <summary>
/// Kinds of secret goods: a role, a pet or an item.
/// </summary>
public enum SECRE_GOODS_TYPE
{
	Role,
	Pet,
	Item,
}
