public enum GameChannel
{
	Channel_Default,
	Channel_Telecom,
}
