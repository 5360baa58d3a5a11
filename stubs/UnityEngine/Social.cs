// Stands in for Unity's Social API: each call goes to the platform that is active,
// PlayGamesPlatform once Activate() is called; before that nobody is signed in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {

	/// <summary>
	/// Unlike Unity's ILocalUser, this one has no userName, friends or other IUserProfile members.
	/// </summary>
	public interface ILocalUser {
		string id { get; }
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI ();
		void ShowLeaderboardUI ();
	}
}

namespace UnityEngine {

	public static class Social {

		static public ISocialPlatform Active = new Nobody();

		static public ILocalUser localUser {
			get { return Active.localUser; }
		}

		static public void ReportScore (long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		static public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		static public void ShowAchievementsUI () {
			Active.ShowAchievementsUI();
		}

		static public void ShowLeaderboardUI () {
			Active.ShowLeaderboardUI();
		}

		// The platform before one is activated: nobody signs in and nothing is reported
		class Nobody : ISocialPlatform, ILocalUser {

			public ILocalUser localUser {
				get { return this; }
			}

			public string id {
				get { return ""; }
			}

			public bool authenticated {
				get { return false; }
			}

			public void Authenticate (Action<bool> callback) {
				callback(false);
			}

			public void ReportScore (long score, string board, Action<bool> callback) {
				callback(false);
			}

			public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
				callback(false);
			}

			public void ShowAchievementsUI () {
			}

			public void ShowLeaderboardUI () {
			}
		}
	}
}
