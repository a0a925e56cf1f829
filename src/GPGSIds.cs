/// <summary>
/// Ids of the game's entries on the leaderboard service.
/// </summary>
public static class GPGSIds {
	public const string leaderboard_jackpot_amount = "CgkIleaderboard_jackpot_amount";
}
