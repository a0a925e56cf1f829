// Stand-in for the sign-in and leaderboard service: signing in always works, and the best score
// of each board and the achievements earned are kept for this run and logged.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			/// <summary>
			/// Signing in always succeeds here and calls back true at once, with no prompt, unlike
			/// the real service.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Debug.Log("[sign-in] signed in");
				callback(true);
			}
		}

		static LocalUser user = new LocalUser();
		static readonly Dictionary<string, long> best = new Dictionary<string, long>();
		static readonly List<string> achievements = new List<string>();

		internal static void Reset()
		{
			user = new LocalUser();
			best.Clear();
			achievements.Clear();
		}

		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated && (!best.ContainsKey(board) || best[board] < score)) best[board] = score;
			Debug.Log("[leaderboard] " + board + " <- " + score);
			callback(user.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated && !achievements.Contains(achievementID)) achievements.Add(achievementID);
			Debug.Log("[achievement] " + achievementID + " " + progress + "%");
			callback(user.authenticated);
		}

		/// <summary>
		/// This stub logs the earned ids, where Unity opens the platform's achievements screen.
		/// </summary>
		public static void ShowAchievementsUI()
		{
			Debug.Log("[achievements] " + (achievements.Count == 0 ? "none yet" : string.Join(", ", achievements)));
		}

		internal static LeaderboardScoreData Scores(string board)
		{
			IScore[] scores = user.authenticated && best.ContainsKey(board) ? new IScore[] { new Score(1, best[board]) } : new IScore[0];
			return new LeaderboardScoreData { Valid = user.authenticated, ApproximateCount = (ulong)scores.Length, Scores = scores };
		}

		class Score : IScore
		{
			public Score(int rank, long value) { this.rank = rank; formattedValue = string.Format("{0:#,###0}", value); }

			public int rank { get; }

			public string formattedValue { get; }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		int rank { get; }

		string formattedValue { get; }
	}
}
