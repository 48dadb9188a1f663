using System.Collections.Generic;
using PubNubMessaging.Core;

namespace BridaFen.BridaFenPubnub
{
	/// <summary>
	/// Every callback is a no-op. The methods are not virtual, so a derived handler must
	/// re-implement IPubnubHandler to replace them.
	/// </summary>
	public class DefaultPubnubHandler : IPubnubHandler
	{
		/// <summary>
		/// Default callback when receiving message from PubNub channel
		/// Please implement this in your own handler class if required
		/// </summary>
		public void OnSubscribe (Dictionary<string, object> data)
		{ }

		/// <summary>
		/// Default callback when user is unsubscribed from channel
		/// Please implement this in your own handler class if required
		/// </summary>
		public void OnUnsubscribe (Dictionary<string, object> data)
		{ }

		public void OnUser (string result)
		{ }

		public void OnConnect (string result)
		{ }

		public void OnDisconnect (string result)
		{ }

		public void DisplayErrorMessageSegments (PubnubClientError pubnubError)
		{ }

		public void ReportPubnubClientError (PubnubClientError err)
		{}

		/// <summary>
		/// Forwards to ReportPubnubClientError, which is empty here, so errors are dropped by
		/// default.
		/// </summary>
		public void OnError(PubnubClientError err)
		{
			ReportPubnubClientError(err);
		}
	}
}
