// Stand-in for the Unity engine: Social; there is no social platform here, so no one is signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string userName { get; }

		string id { get; }

		bool underage { get; }

		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowAchievementsUI();
	}

	internal sealed class LocalPlatform : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser
		{
			get { return this; }
		}

		public string userName
		{
			get { return ""; }
		}

		public string id
		{
			get { return ""; }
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
		/// Sign-in, progress and score reports always report false here, unlike Unity's built-in
		/// local platform, where authenticating the local user succeeds.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			callback?.Invoke(false);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			callback?.Invoke(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			callback?.Invoke(false);
		}

		public void ShowAchievementsUI()
		{
		}
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new LocalPlatform();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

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
	}
}
