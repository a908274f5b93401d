// Stand-in for the Google Play Games plug-in (a sign-in service): it signs in one local player and logs
// what is reported; nothing leaves this machine.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }
}

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }
		public string id { get { return authenticated ? "local-player" : ""; } }
		public string userName { get { return authenticated ? Environment.UserName : ""; } }
		/// <summary>
		/// Succeeds at once and never fails, with no sign-in prompt, unlike the real plug-in, whose
		/// sign-in can fail and call back with false.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("[play games] signed in " + userName);
			callback?.Invoke(true);
		}
		internal void SignOut() { authenticated = false; }
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
		public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

		public ILocalUser localUser { get { return user; } }
		public void SignOut() { user.SignOut(); Debug.Log("[play games] signed out"); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("[play games] achievement " + achievementID + " " + progress);
			callback?.Invoke(user.authenticated);
		}
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("[play games] score " + score + " on " + board);
			callback?.Invoke(user.authenticated);
		}
		public void ShowAchievementsUI() { Debug.Log("[play games] achievements"); }
	}
}
