// Stand-in for Unity's Social API (the Google Play Games sign-in behind it is not rebuilt): a local user that
// signs in on request; reported scores (the best on each board, as a leaderboard keeps) and progress are kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated;
		public string userName = "Player";
		public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static Dictionary<string, double> progress = new Dictionary<string, double>();
		public static int leaderboardShown, achievementsShown;

		static Social() { Engine.ResetStatics += () => { localUser = new LocalUser(); scores.Clear(); progress.Clear(); leaderboardShown = achievementsShown = 0; }; }

		public static void ShowLeaderboardUI() { leaderboardShown++; Debug.Log("Social: leaderboards shown"); }
		public static void ShowAchievementsUI() { achievementsShown++; Debug.Log("Social: achievements shown"); }
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = localUser.authenticated;
			if (ok && (!scores.TryGetValue(board, out long best) || score > best)) scores[board] = score;
			callback?.Invoke(ok);
		}
		public static void ReportProgress(string id, double value, Action<bool> callback)
		{
			bool ok = localUser.authenticated;
			if (ok) progress[id] = value;
			callback?.Invoke(ok);
		}
	}
}
