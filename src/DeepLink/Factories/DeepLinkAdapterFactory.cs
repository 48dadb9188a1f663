/*
 * Creates the deep link adapter; Create always builds the Android one, with no platform check.
 */
using BridaFen.DeepLink.Repositories;
using BridaFen.DeepLink;

namespace BridaFen.DeepLink.Factories {
	public class DeepLinkAdapterFactory : IDeepLinkAdapterFactory {
		public DeepLinkAdapterFactory () {}

		public IDeepLinkAdapter Create() {
			IDeepLinkAdapter adapter = null;

			adapter = new DeepLinkAndroid();

			return adapter;
		}
	}
}
