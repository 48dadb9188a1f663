/*
 * Gets the deep link URI by calling the static GetDeepLinkUri method on a Java class through
 * Unity's Android bridge.
 */
using UnityEngine;

namespace BridaFen.DeepLink {
	public class DeepLinkAndroid : IDeepLinkAdapter {
		private AndroidJavaClass deepLinkActivity;

		public DeepLinkAndroid() {
			deepLinkActivity = new AndroidJavaClass("com.bridafen.deeplink.DeepLinkActivity");
		}

		public string GetDeepLinkUriString() {
			if (deepLinkActivity != null) {
				return deepLinkActivity.CallStatic<string>("GetDeepLinkUri");
			} else {
				return null;
			}
		}
	}
}
