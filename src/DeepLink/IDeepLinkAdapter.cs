/*
 * Adapter that returns the deep-link URI as a plain string.
 */
namespace BridaFen.DeepLink {
    public interface IDeepLinkAdapter {
        string GetDeepLinkUriString();
    }
}
