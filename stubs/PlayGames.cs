// Stand-in for the Google Play Games plug-in and Unity's Social API: a sign-in service that can't
// be had here. It prints what it is asked; sign-in and score reports always answer false.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public static void Activate() { Console.WriteLine("Play Games: activate"); }

		public void ShowLeaderboardUI(string leaderboardId) { Console.WriteLine("Play Games: show leaderboard " + leaderboardId); }
	}
}

namespace UnityEngine
{
	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("Play Games: sign-in refused");
			callback(false);
		}
	}

	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Play Games: report score " + score + " to " + board + " refused");
			callback(false);
		}
	}
}
