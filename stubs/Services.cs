// Stand-ins for the ad service, Unity's social API and Google Play Games, written from what src/ calls (not
// their code). No network: ads are only logged, and Play Games keeps the signed-in player's achievements and
// leaderboard scores in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements {
	public class ShowOptions { }

	public static class Advertisement {
		static bool initialized;
		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		/// <summary>
		/// isReady is true for any placement once Initialize has run, whereas the real service is
		/// ready only after an ad has loaded.
		/// </summary>
		public static bool isReady(string placementId = null) => initialized;
		/// <summary>
		/// Show ignores both arguments and reports no result, unlike the Unity ads service, which
		/// calls back through ShowOptions when the ad finishes, is skipped or fails.
		/// </summary>
		public static void Show(string placementId = null, ShowOptions options = null) { Debug.Log("Ad shown"); }
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	// the platform until another is activated: nobody signs in and every report fails
	internal class Local : ISocialPlatform, ILocalUser {
		public ILocalUser localUser => this;
		public bool authenticated => false;
		public void Authenticate(Action<bool> callback) { callback(false); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
		public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI() { }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {
	public class GameCenterPlatform { }
}

namespace UnityEngine {
	public static class Social {
		public static ISocialPlatform Active = new Local();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace GooglePlayGames.BasicApi {
	public class Achievement { }
}

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		// set it to see sign-in refused
		public static bool refuseSignIn;
		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

		public Dictionary<string, double> progress = new Dictionary<string, double>();
		public Dictionary<string, int> steps = new Dictionary<string, int>();
		public Dictionary<string, long> scores = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }

		/// <summary>
		/// The callback runs before Authenticate returns, unlike Play Games, which signs in
		/// asynchronously and answers later.
		/// </summary>
		public void Authenticate(Action<bool> callback) {
			authenticated = !refuseSignIn;
			callback(authenticated);
		}

		public void SignOut() { authenticated = false; }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (authenticated) this.progress[achievementID] = progress;
			callback(authenticated);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			if (authenticated) this.steps[achievementID] = this.steps.GetValueOrDefault(achievementID) + steps;
			callback(authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (authenticated) scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
			callback(authenticated);
		}

		public void ShowAchievementsUI() {
			Debug.Log("Achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value + "%").Concat(steps.Select(s => s.Key + " +" + s.Value))));
		}

		public void ShowLeaderboardUI() {
			Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value)));
		}
	}
}
