// Stand-in for the Google Play Games plug-in: no Play Games service here, so nothing signs in and every call answers "not available".
using System;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Instance
		{
			get { return instance; }
		}

		public static PlayGamesPlatform Activate()
		{
			Debug.Log("[GooglePlayGames] Activate: not available here");
			return instance;
		}

		public void SignOut()
		{
			Debug.Log("[GooglePlayGames] SignOut");
		}

		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
		{
			Debug.Log("[GooglePlayGames] IncrementAchievement " + achievementId + ": not available here");
			if (callback != null)
				callback(false);
		}
	}
}
