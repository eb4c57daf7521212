/// <summary>
/// Ranking categories: today, week, month, all-time history and the player's own.
/// </summary>
public enum RANK_TYPE
{
	Today,
	Week,
	Month,
	History,
	My,
}
