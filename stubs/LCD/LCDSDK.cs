// Stand-in for the account/bank SDK: the session, its token and user; account services answer that they are not available here.
using System;
using System.Collections.Generic;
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

		/// Opens this run's session on the next frame and hands the token and user to the handler.
		public static void Init(EventHandler handler)
		{
			Debug.Log("LCDSDK.Init");
			EngineLoop.Post(() =>
			{
				if (accessToken == null)
				{
					accessToken = Guid.NewGuid().ToString("N");
					currentUser = new User.User(BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0) & long.MaxValue);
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
