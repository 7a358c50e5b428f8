// Stand-in for the engine's social API (UnityEngine.Social and UnityEngine.SocialPlatforms) that
// Google Play Games plugs into; not a real service. Social forwards to the active platform, which
// here is the Play Games stand-in (GooglePlayGames.PlayGamesPlatform): it signs in a local player
// and records achievement and score reports in memory.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string userName { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	/// <summary>
	/// Nothing in the scripts calls into this namespace; one file only names it in a using
	/// (MapMenuMasksControl.cs, under UNITY_ANDROID). This empty class makes the namespace exist.
	/// </summary>
	public static class GameCenterPlaceholder
	{
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		private static ISocialPlatform active;

		/// <summary>The Play Games stand-in once PlayGamesPlatform.Activate ran (and until then too: it is the only platform here).</summary>
		public static ISocialPlatform Active
		{
			get
			{
				if (active == null)
					active = GooglePlayGames.PlayGamesPlatform.Instance;
				return active;
			}
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}
