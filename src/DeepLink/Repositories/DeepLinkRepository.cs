/*
 * Wraps an adapter made once by the factory at construction and forwards URI requests to it,
 * returning null when the factory gave none.
 */
using BridaFen.DeepLink.Factories;

namespace BridaFen.DeepLink.Repositories {
	public class DeepLinkRepository : IDeepLinkRepository {
		private IDeepLinkAdapter deepLinkAdapter;

		public DeepLinkRepository(IDeepLinkAdapterFactory adapterFactory) {
			this.deepLinkAdapter = adapterFactory.Create ();
		}

		public string GetDeepLinkUriString() {
			if (deepLinkAdapter != null) {
				return deepLinkAdapter.GetDeepLinkUriString ();
			} else {
				return null;
			}
		}
	}
}
