/*
 * Service entry point that returns the deep-link URI as a string.
 */
namespace BridaFen.DeepLink.Services {
    public interface IDeepLinkService {
        string GetDeepLinkUriString();
    }
}
