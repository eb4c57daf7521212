/// <summary>
/// Distribution channels; GameConfig selects Channel_Telecom.
/// </summary>
public enum GameChannel
{
	Channel_Telecom,
}
