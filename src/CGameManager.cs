using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Sign-in, achievements and scores on the Play Games platform. One instance for the whole game,
/// made with new like CGooglePlayGame, so it has no GameObject. When a sign-in ends, successful or
/// not, the world map (CStageMgr) hears it through AuthenticatedOK if it is shown.
/// </summary>
public class CGameManager
{
	// The leaderboard PostScore reports to.
	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	private static CGameManager sInstance = new CGameManager();

	private bool mAuthenticating = false;

	public static CGameManager Instance
	{
		get
		{
			return sInstance;
		}
	}

	/// <summary>
	/// True while the local player is signed in.
	/// </summary>
	public bool Authenticated
	{
		get
		{
			return Social.localUser != null && Social.localUser.authenticated;
		}
	}

	/// <summary>
	/// Starts a sign-in unless one is running or the player is already signed in.
	/// </summary>
	public void Authenticate()
	{
		if (Authenticated || mAuthenticating) {
			return;
		}

		PlayGamesPlatform.Activate();

		mAuthenticating = true;
		Debug.Log("Authenticate");

		Social.localUser.Authenticate((bool success) => {
			mAuthenticating = false;
			Debug.Log("Authenticate result = " + success);

			// The world map hides its loader and reports the achievements.
			CStageMgr stageMgr = Object.FindObjectOfType<CStageMgr>();
			if (stageMgr != null) {
				stageMgr.AuthenticatedOK();
			}
		});
	}

	public void SignOut()
	{
		PlayGamesPlatform.Instance.SignOut();
	}

	/// <summary>
	/// Unlocks the achievement. Nothing is sent while signed out.
	/// </summary>
	public void postAchievement(string id)
	{
		if (!Authenticated) {
			return;
		}

		Social.ReportProgress(id, 100.0, (bool success) => {
			Debug.Log("postAchievement " + id + " = " + success);
		});
	}

	/// <summary>
	/// Posts the score to the leaderboard. Nothing is sent while signed out.
	/// </summary>
	public void PostScore(int score)
	{
		if (!Authenticated) {
			return;
		}

		Social.ReportScore(score, LEADERBOARD_ID, (bool success) => {
			Debug.Log("PostScore " + score + " = " + success);
		});
	}
}
