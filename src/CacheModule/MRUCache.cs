/*
 * Public MRU cache that fixes the entry type to the plain MRU entry and passes every constructor
 * argument through unchanged.
 */
using BridaFen.CacheModule.Internal;

namespace BridaFen.CacheModule {
public class MRUCache<N, R> : Internal.MRUCache<N, R, Internal.MRUCacheEntry<N, R>> {
    public MRUCache(
        int capacity = 0,
        float expirationTreshold = 0.0f,
        int springThreshold = 0,
        float springStiffness = 0.0f) : base(
            capacity,
            expirationTreshold,
            springThreshold,
            springStiffness) {
    }
};
}
