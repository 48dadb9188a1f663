// Stand-in for the Adjust attribution SDK: there is no attribution service here, so starting it is logged.
using UnityEngine;

namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Sandbox,
		Production
	}

	public class AdjustConfig
	{
		public readonly string appToken;
		public readonly AdjustEnvironment environment;

		public AdjustConfig(string appToken, AdjustEnvironment environment)
		{
			this.appToken = appToken;
			this.environment = environment;
		}
	}

	public class Adjust : MonoBehaviour
	{
		public static void start(AdjustConfig config)
		{
			Debug.Log("Adjust start (" + config.environment + "): no attribution service here");
		}
	}
}
