// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the active platform (Google Play
// Games sets it) or a local one that only logs.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		string userName { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active?.localUser; } }
		public static void ReportProgress(string id, double progress, Action<bool> callback) { Active?.ReportProgress(id, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active?.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { if (Active != null) Active.ShowAchievementsUI(); else Debug.Log("[social] achievements"); }
	}
}
