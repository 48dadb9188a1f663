// Stand-in for the account/bank SDK: the device's session, its token and user, kept in the persistent-data folder;
// account services answer that they are not available here.
using System;
using System.Collections.Generic;
using System.IO;
using BridaFen.Users.Model;
using LCD.User;
using UnityEngine;

namespace LCD
{
	public class LCDSDK
	{
		public enum SDKWebViewProcess
		{
			Start,
			Finish
		}

		public interface EventHandler
		{
			void OnSessionUpdate(string accessToken, User.User user);
			void OnSessionError(LCDError error);
			void OnSDKWebViewProcess(SDKWebViewProcess process);
			void OnRemoteMessage(string message, string extra);
		}

		static string accessToken;
		static User.User currentUser;

		static string SessionFile
		{
			get { return Path.Combine(Application.persistentDataPath, "LCDSession.txt"); }
		}

		/// Opens the device's session on the next frame and hands the token and user to the handler: the
		/// one kept on the device, or a new one that is kept from then on.
		public static void Init(EventHandler handler)
		{
			Debug.Log("LCDSDK.Init");
			EngineLoop.Post(() =>
			{
				if (accessToken == null)
				{
					string[] kept = File.Exists(SessionFile) ? File.ReadAllLines(SessionFile) : new string[0];
					long userId;
					if (kept.Length >= 2 && kept[0].Length > 0 && long.TryParse(kept[1], out userId))
					{
						accessToken = kept[0];
						currentUser = new User.User(userId);
					}
					else
					{
						accessToken = Guid.NewGuid().ToString("N");
						currentUser = new User.User(BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0) & long.MaxValue);
						File.WriteAllLines(SessionFile, new[] { accessToken, currentUser.userId.ToString() });
					}
				}
				handler.OnSessionUpdate(accessToken, currentUser);
			});
		}

		public static string GetAccessToken()
		{
			return accessToken;
		}

		public static User.User GetCurrentUser()
		{
			return currentUser;
		}

		public static void Pause()
		{
			Debug.Log("LCDSDK.Pause");
		}

		public static void Resume()
		{
			Debug.Log("LCDSDK.Resume");
		}

		public static void ReportEvent(string category, string eventId, long timestamp, string payload, string extra)
		{
			Debug.Log(string.Format("LCDSDK.ReportEvent {0} {1} {2} {3}", category, eventId, timestamp, payload));
		}

		/// The account web service is not reachable here: the handler gets its failure on the next frame.
		public static void LCDExecute(string method, string path, Dictionary<string, string> parameters, string body, SDKWebCallbackHandler handler)
		{
			Debug.Log(string.Format("LCDSDK.LCDExecute {0} {1}: not available", method, path));
			EngineLoop.Post(() => handler.onFailure(LCDError.NotAvailable().errorMessage));
		}
	}
}
