// Stand-in for the Helpshift support SDK: its support screens are not available on these machines, so calls are logged.
using System.Collections.Generic;
using UnityEngine;

namespace Helpshift
{
	public class HelpshiftSdk
	{
		static readonly HelpshiftSdk instance = new HelpshiftSdk();

		public static HelpshiftSdk getInstance()
		{
			return instance;
		}

		public void install()
		{
			Debug.Log("Helpshift install");
		}

		public void install(string apiKey, string domainName, string appId, Dictionary<string, object> config)
		{
			Debug.Log("Helpshift install " + domainName + " " + appId);
		}

		public void setUserIdentifier(string identifier)
		{
			Debug.Log("Helpshift user " + identifier);
		}

		public void setNameAndEmail(string name, string email)
		{
			Debug.Log("Helpshift name " + name);
		}

		public void showConversation(Dictionary<string, object> config)
		{
			Debug.Log("Helpshift conversation: not available here");
		}

		public void showFAQs(Dictionary<string, object> config)
		{
			Debug.Log("Helpshift FAQs: not available here");
		}

		public void leaveBreadCrumb(string breadCrumb)
		{
			Debug.Log("Helpshift breadcrumb " + breadCrumb);
		}

		/// <summary>
		/// This always returns 0, where the SDK counts the user's unread support messages. The show
		/// calls here only log; they open no screen.
		/// </summary>
		public int getNotificationCount(bool isAsync)
		{
			return 0;
		}
	}

	public class HelpshiftConfig
	{
		public static readonly HelpshiftConfig Instance = new HelpshiftConfig();

		public string ApiKey = "";
		public string DomainName = "";
		public string AndroidAppId = "";
	}
}
