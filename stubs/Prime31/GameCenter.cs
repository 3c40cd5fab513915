// Stand-in for Prime31's Game Center plug-in (GameCenterBinding, GameCenterManager): the Apple service is not
// rebuilt; a local player signs in on request, reported scores and achievements are kept in gamecenter.txt in the
// data folder, as the service keeps them between starts, and answered back from there through the manager's events
// on the next frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public enum GameCenterLeaderboardTimeScope { Today, Week, AllTime }

public class GameCenterScore
{
	public string playerId, alias, category;
	public long value;
	public override string ToString() { return alias + ": " + value; }
}

public class GameCenterAchievement
{
	public string identifier;
	public float percentComplete;
	public bool completed;
}

public static class GameCenterManager
{
	static GameCenterManager() { Engine.ResetStatics += () => { playerAuthenticated = null; scoresLoaded = scoresForPlayerIdLoaded = null; }; }
	public static event Action playerAuthenticated;
	public static event Action<List<GameCenterScore>> scoresLoaded;
	public static event Action<List<GameCenterScore>> scoresForPlayerIdLoaded;
	internal static void Fire(Action a) { Engine.Later(a); }
	internal static void OnAuthenticated() { Each(playerAuthenticated, d => ((Action)d)()); }
	internal static void OnScores(List<GameCenterScore> s) { Each(scoresLoaded, d => ((Action<List<GameCenterScore>>)d)(s)); }
	internal static void OnScoresForPlayer(List<GameCenterScore> s) { Each(scoresForPlayerIdLoaded, d => ((Action<List<GameCenterScore>>)d)(s)); }
	// Each listener hears the event even when another one throws; the throw is logged as Unity logs it.
	static void Each(Delegate ev, Action<Delegate> call)
	{
		if (ev == null) return;
		foreach (Delegate d in ev.GetInvocationList())
			try { call(d); } catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
	}
}

public static class GameCenterBinding
{
	public const string LocalPlayerId = "G:local";
	public static string localAlias = "Me";
	public static bool authenticated;
	static List<GameCenterScore> keptScores;
	static Dictionary<string, float> keptAchievements;
	public static int bannersShown;

	static GameCenterBinding() { Engine.ResetStatics += () => { authenticated = false; keptScores = null; keptAchievements = null; bannersShown = 0; }; }

	/// <summary>Every score on each leaderboard, the local player's and any other player's, best kept.</summary>
	public static List<GameCenterScore> scores { get { Load(); return keptScores; } }
	public static Dictionary<string, float> achievements { get { Load(); return keptAchievements; } }
	static string FilePath { get { return Path.Combine(Application.dataPath, "gamecenter.txt"); } }

	/// <summary>Reads what the service kept, at the first call after a start: "score", board, player, alias, value
	/// or "achievement", id, percent, tab-separated.</summary>
	static void Load()
	{
		if (keptScores != null) return;
		keptScores = new List<GameCenterScore>();
		keptAchievements = new Dictionary<string, float>();
		if (!File.Exists(FilePath)) return;
		foreach (string[] f in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
			if (f[0] == "score" && f.Length == 5) keptScores.Add(new GameCenterScore { category = f[1], playerId = f[2], alias = f[3], value = long.Parse(f[4]) });
			else if (f[0] == "achievement" && f.Length == 3) keptAchievements[f[1]] = float.Parse(f[2], CultureInfo.InvariantCulture);
	}

	static void Save()
	{
		File.WriteAllLines(FilePath, scores.Select(s => string.Join("\t", "score", s.category, s.playerId, s.alias, s.value))
			.Concat(achievements.Select(a => "achievement\t" + a.Key + "\t" + a.Value.ToString(CultureInfo.InvariantCulture))));
	}

	public static bool isGameCenterAvailable() { return true; }
	public static void authenticateLocalPlayer()
	{
		authenticated = true;
		GameCenterManager.Fire(GameCenterManager.OnAuthenticated);
	}
	public static string playerIdentifier() { return authenticated ? LocalPlayerId : null; }

	/// <summary>Keeps a player's score on a leaderboard, as Game Center keeps the best.</summary>
	public static void AddScore(string playerId, string alias, long value, string board)
	{
		GameCenterScore s = scores.FirstOrDefault(x => x.playerId == playerId && x.category == board);
		if (s == null) scores.Add(new GameCenterScore { playerId = playerId, alias = alias, value = value, category = board });
		else if (value > s.value) s.value = value;
		Save();
	}

	public static void reportScore(long score, string leaderboardId)
	{
		if (!authenticated) return;
		AddScore(LocalPlayerId, localAlias, score, leaderboardId);
	}
	public static void reportAchievement(string id, float percent)
	{
		if (!authenticated) return;
		achievements[id] = achievements.TryGetValue(id, out float old) ? Math.Max(old, percent) : percent;
		Save();
	}
	public static void showCompletionBannerForAchievements() { bannersShown++; }

	public static void retrieveScores(bool friendsOnly, GameCenterLeaderboardTimeScope scope, int start, int end, string leaderboardId)
	{
		if (!authenticated) return;
		List<GameCenterScore> list = scores.Where(s => s.category == leaderboardId).OrderByDescending(s => s.value).Skip(Math.Max(0, start - 1)).Take(end - start + 1).ToList();
		GameCenterManager.Fire(() => GameCenterManager.OnScores(list));
	}
	public static void retrieveScoresForPlayerId(string playerId, string leaderboardId)
	{
		if (!authenticated) return;
		List<GameCenterScore> list = scores.Where(s => s.category == leaderboardId && s.playerId == playerId).ToList();
		// a player without a score on the board gets no loaded event (the request fails), as the listeners expect one score
		if (list.Count == 0) Debug.Log("Game Center: no " + leaderboardId + " score for " + playerId);
		else GameCenterManager.Fire(() => GameCenterManager.OnScoresForPlayer(list));
	}
}
