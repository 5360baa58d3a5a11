// Stands in for the Google Play Games plugin, a sign-in service that is not rebuilt: sign-in succeeds when
// CYBERDROP_ACCOUNT names the player's account, and the scores and achievements reported are kept while the game runs.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {

		static public bool DebugLogEnabled;
		static PlayGamesPlatform instance = new PlayGamesPlatform();

		string account;
		SortedDictionary<string, SortedSet<long>> leaderboards = new SortedDictionary<string, SortedSet<long>>();
		SortedSet<string> achievements = new SortedSet<string>();

		// Makes Social's calls come here
		static public PlayGamesPlatform Activate () {
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser {
			get { return this; }
		}

		public string id {
			get { return account ?? ""; }
		}

		public bool authenticated {
			get { return account != null; }
		}

		public void Authenticate (Action<bool> callback) {
			account = Environment.GetEnvironmentVariable("CYBERDROP_ACCOUNT");
			if (account == "")
				account = null;
			callback(authenticated);
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (authenticated) {
				if (!leaderboards.ContainsKey(board))
					leaderboards[board] = new SortedSet<long>();
				leaderboards[board].Add(score);
			}
			callback(authenticated);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (authenticated && progress >= 100)
				achievements.Add(achievementID);
			callback(authenticated);
		}

		public void ShowAchievementsUI () {
			Console.WriteLine("Achievements unlocked: " + string.Join(", ", achievements));
		}

		public void ShowLeaderboardUI () {
			Console.WriteLine("Leaderboards:");
			foreach (KeyValuePair<string, SortedSet<long>> board in leaderboards)
				Console.WriteLine(board.Key + ": " + string.Join(" ", board.Value));
		}
	}
}

// The scripts use these namespaces and nothing in them; a namespace exists once a type is in it
namespace GooglePlayGames.BasicApi.SavedGame {
	class Nothing {
	}
}
