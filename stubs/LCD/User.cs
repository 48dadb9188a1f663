// Stand-in for the account/bank SDK: the signed-in user; linking, loading and inviting answer that they are not available here.
using System;
using UnityEngine;

namespace LCD.User
{
	public class User
	{
		public readonly long userId;

		public User(long userId)
		{
			this.userId = userId;
		}

		public void LinkAccount(Action<LCDError> callback)
		{
			Debug.Log("LCD User.LinkAccount: not available");
			EngineLoop.Post(() => callback(LCDError.NotAvailable()));
		}

		public void LoadAccount(Action<long, long, LCDError> callback)
		{
			Debug.Log("LCD User.LoadAccount: not available");
			EngineLoop.Post(() => callback(userId, userId, LCDError.NotAvailable()));
		}

		public void OpenInvitationUI(Action<LCDError> callback)
		{
			Debug.Log("LCD User.OpenInvitationUI: not available");
			EngineLoop.Post(() => callback(LCDError.NotAvailable()));
		}
	}
}
