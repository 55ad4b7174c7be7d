// Stand-in of the Play Games service: a local player who signs in at once, and a leaderboard and
// achievements kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }

		public static void Activate()
		{
			Social.Active = Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("play games: signed in as local player");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			best.TryGetValue(board, out long old);
			best[board] = Math.Max(old, score);
			Console.WriteLine("play games: score " + score + " sent to " + board);
			callback(true);
		}

		public void IncrementAchievement(string id, int steps, Action<bool> callback)
		{
			achievements.TryGetValue(id, out double old);
			achievements[id] = old + steps;
			Console.WriteLine("play games: " + id + " +" + steps);
			callback(true);
		}

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			achievements[id] = progress;
			Console.WriteLine("play games: " + id + " at " + progress + " %");
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			best.TryGetValue(board, out long score);
			Console.WriteLine("play games: leaderboard " + board + ": best " + score);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("play games: achievements: " + (achievements.Count == 0 ? "none yet" : string.Join(", ", achievements.Select(a => a.Key + " " + a.Value))));
		}
	}
}
