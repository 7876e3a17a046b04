// Stand-in for the Play Games SDK, a sign-in, leaderboard and achievement service that cannot be had
// here. Sign-in succeeds only when the environment variable PLAY_GAMES_ACCOUNT names an account;
// signed in, the best score per board and achievement progress are kept for the process.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		string account;
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static void Activate()
		{
			Social.Active = instance;
			Console.WriteLine("Play Games: active");
		}

		public void Authenticate(Action<bool> callback)
		{
			account = Environment.GetEnvironmentVariable("PLAY_GAMES_ACCOUNT");
			if (account == "") account = null;
			Console.WriteLine(account == null ? "Play Games: sign-in failed, no account" : "Play Games: signed in as " + account);
			callback(account != null);
		}

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if (account != null) achievements[id] = Math.Max(progress, achievements.GetValueOrDefault(id));
			Console.WriteLine("Play Games: achievement " + id + " at " + progress + (account == null ? " refused, not signed in" : ""));
			callback(account != null);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (account != null) scores[board] = Math.Max(score, scores.GetValueOrDefault(board, long.MinValue));
			Console.WriteLine("Play Games: score " + score + " to " + board + (account == null ? " refused, not signed in" : ""));
			callback(account != null);
		}

		public void ShowLeaderboardUI() => Show("leaderboards", scores);

		public void ShowAchievementsUI() => Show("achievements", achievements);

		void Show<T>(string screen, Dictionary<string, T> entries)
		{
			Console.WriteLine(account == null ? "Play Games " + screen + ": not signed in" : "Play Games " + screen + " of " + account + ":");
			if (account == null) return;
			foreach (KeyValuePair<string, T> entry in entries)
			{
				Console.WriteLine("  " + entry.Key + " " + entry.Value);
			}
		}
	}
}
