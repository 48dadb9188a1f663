/*
 * Supplies a fixed set of PubNub client settings through IPubnubConfig. Each getter returns a
 * private field that is set where it is declared, and with no setters or constructor the values
 * are the same for every instance.
 */
namespace BridaFen.BridaFenPubnub
{
	public class DefaultPubnubConfig : IPubnubConfig
	{
		/// <summary>
		/// These initialisers are the only place the defaults are set, so editing one changes every
		/// DefaultPubnubConfig.
		/// </summary>
		bool resumeOnReconnect = true;
		int subscribeTimeoutInSeconds = 40;
		int operationTimeoutInSeconds = 10;
		int networkMaxRetries = 60;
		int networkRetryIntervalInSeconds = 2;
		int heartbeatIntervalInSeconds = 10;

		public bool ResumeOnReconnect {
			get { return resumeOnReconnect; }
		}

		public int SubscribeTimeoutInSeconds {
			get { return subscribeTimeoutInSeconds; }
		}

		public int OperationTimeoutInSeconds {
			get { return operationTimeoutInSeconds; }
		}

		public int NetworkMaxRetries {
			get { return networkMaxRetries; }
		}

		public int NetworkRetryIntervalInSeconds {
			get { return networkRetryIntervalInSeconds; }
		}

		public int HeartbeatIntervalInSeconds {
			get { return heartbeatIntervalInSeconds; }
		}
	}
}
