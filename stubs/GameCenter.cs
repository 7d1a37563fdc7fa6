// Stand-in for the Game Center service plug-in (GameCenterManager, GameCenterBinding and their data):
// holds the achievements and leaderboards the host registers, raises the loaded events, and
// remembers and prints what is reported and which leaderboard was shown. No service is reached.
using System;
using System.Collections.Generic;

public class GameCenterAchievementMetadata { public string identifier; }

public class GameCenterLeaderboard { public string leaderboardId; }

public enum GameCenterLeaderboardTimeScope { AllTime }

public static class GameCenterManager
{
	public static event Action<List<GameCenterAchievementMetadata>> achievementMetadataLoaded;
	public static event Action<List<GameCenterLeaderboard>> categoriesLoaded;

	internal static void RaiseAchievementMetadataLoaded(List<GameCenterAchievementMetadata> list) { achievementMetadataLoaded?.Invoke(list); }
	internal static void RaiseCategoriesLoaded(List<GameCenterLeaderboard> list) { categoriesLoaded?.Invoke(list); }
}

public static class GameCenterBinding
{
	// Registered by the host.
	public static readonly List<GameCenterAchievementMetadata> achievements = new List<GameCenterAchievementMetadata>();
	public static readonly List<GameCenterLeaderboard> leaderboards = new List<GameCenterLeaderboard>();
	// Remembered.
	public static bool authenticated;
	public static readonly Dictionary<string, float> reportedAchievements = new Dictionary<string, float>();
	public static readonly Dictionary<string, long> reportedScores = new Dictionary<string, long>();
	public static GameCenterLeaderboardTimeScope? shownLeaderboard;

	/// <summary>
	/// Sign-in here always succeeds at once and raises categoriesLoaded inside this call, with a
	/// copy of the registered leaderboards; a real Game Center sign-in completes later,
	/// asynchronously, and can fail.
	/// </summary>
	public static void authenticateLocalPlayer()
	{
		authenticated = true;
		Console.WriteLine("Game Center: signed in");
		GameCenterManager.RaiseCategoriesLoaded(new List<GameCenterLeaderboard>(leaderboards));
	}

	public static void retrieveAchievementMetadata()
	{
		GameCenterManager.RaiseAchievementMetadataLoaded(new List<GameCenterAchievementMetadata>(achievements));
	}

	public static void reportAchievement(string identifier, float percentComplete)
	{
		reportedAchievements[identifier] = percentComplete;
		Console.WriteLine("Game Center: achievement " + identifier + " " + percentComplete + "%");
	}

	public static void reportScore(long score, string leaderboardId)
	{
		reportedScores[leaderboardId] = score;
		Console.WriteLine("Game Center: score " + score + " to " + leaderboardId);
	}

	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope)
	{
		shownLeaderboard = timeScope;
		Console.WriteLine("Game Center: leaderboard shown (" + timeScope + ")");
	}
}
