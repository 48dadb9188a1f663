/*
 * Passes deep link URI requests straight to the repository, which must be non-null since nothing
 * checks it.
 */
using BridaFen.DeepLink.Repositories;

namespace BridaFen.DeepLink.Services {
	public class DeepLinkService : IDeepLinkService {
		private IDeepLinkRepository _repository;

		public DeepLinkService(IDeepLinkRepository repository) {
			this._repository = repository;
		}

		public string GetDeepLinkUriString() {
			return _repository.GetDeepLinkUriString ();
		}
	}
}
