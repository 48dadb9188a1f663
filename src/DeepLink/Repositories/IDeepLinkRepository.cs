/*
 * Repository-level access to the deep-link URI, returned as a string.
 */
namespace BridaFen.DeepLink.Repositories {
    public interface IDeepLinkRepository {
        string GetDeepLinkUriString();
    }
}
