/// <summary>
/// Enumerates three button kinds: muisc, sound and shock.
/// </summary>
public enum BUTTON_TYPE
{
	muisc,
	sound,
	shock,
}
