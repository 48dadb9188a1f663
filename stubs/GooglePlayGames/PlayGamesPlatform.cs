// Stand-in for the Google Play Games plug-in: no Play Games service here, so nothing signs in and every call answers "not available".
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Instance
		{
			get { return instance; }
		}

		/// Makes Play Games the platform behind Social, as the plug-in does.
		public static PlayGamesPlatform Activate()
		{
			Debug.Log("[GooglePlayGames] Activate");
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser
		{
			get { return this; }
		}

		public string userName
		{
			get { return string.Empty; }
		}

		public string id
		{
			get { return string.Empty; }
		}

		public bool underage
		{
			get { return false; }
		}

		public bool authenticated
		{
			get { return false; }
		}

		/// <summary>
		/// This always answers false without trying to sign in, whereas the plug-in runs the Play
		/// Games sign-in and reports its outcome. authenticated, userName and id therefore stay
		/// false and empty.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("[GooglePlayGames] Authenticate: not available here");
			if (callback != null)
				callback(false);
		}

		public void SignOut()
		{
			Debug.Log("[GooglePlayGames] SignOut");
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("[GooglePlayGames] ReportProgress " + achievementID + ": not available here");
			if (callback != null)
				callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("[GooglePlayGames] ReportScore " + board + ": not available here");
			if (callback != null)
				callback(false);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("[GooglePlayGames] ShowAchievementsUI: not available here");
		}

		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
		{
			Debug.Log("[GooglePlayGames] IncrementAchievement " + achievementId + ": not available here");
			if (callback != null)
				callback(false);
		}
	}
}
