/// <summary>
/// Holds the leaderboard ID that scores are reported to.
/// </summary>
public static class GPGSIds {

 public const string leaderboard_high_score = "LEADERBOARD_ID_PLACEHOLDER";
}
