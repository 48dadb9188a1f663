/*
 * Factory that builds a deep-link adapter and takes no arguments.
 */
using BridaFen.DeepLink;

namespace BridaFen.DeepLink.Factories {
    public interface IDeepLinkAdapterFactory {
        IDeepLinkAdapter Create();
    }
}
