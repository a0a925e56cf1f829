// Stand-in for the sign-in and leaderboard service's platform: it shares the one board of Social.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public void ShowLeaderboardUI(string leaderboardId)
		{
			LeaderboardScoreData data = Social.Scores(leaderboardId);
			Debug.Log("[leaderboard] " + leaderboardId + ": " + (data.Scores.Length > 0 ? "best " + data.Scores[0].formattedValue : "no score"));
		}

		/// <summary>
		/// This stub ignores start, rowCount, collection and time span and calls back at once,
		/// unlike the plugin, which loads scores from the server.
		/// </summary>
		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
			LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			callback(Social.Scores(leaderboardId));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { TopScores, PlayerCentered }

	public enum LeaderboardCollection { Public, Social }

	public enum LeaderboardTimeSpan { Daily, Weekly, AllTime }

	public class LeaderboardScoreData
	{
		public bool Valid { get; set; }

		public ulong ApproximateCount { get; set; }

		public UnityEngine.SocialPlatforms.IScore[] Scores { get; set; }
	}
}
