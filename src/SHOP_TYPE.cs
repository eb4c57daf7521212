/// <summary>
/// Shop kinds, with NONE first so that it is the default value 0.
/// </summary>
public enum SHOP_TYPE
{
	NONE,
	HP,
	ROLE,
	PET,
	GOLD,
	DIAMOND,
}
