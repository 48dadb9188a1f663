/*
 * Public reference-count cache that uses the plain reference-count entry type.
 */
using BridaFen.CacheModule.Internal;

namespace BridaFen.CacheModule {
public class RefCountCache<N, R> : Internal.RefCountCache<N, R, Internal.RefCountCacheEntry<N, R>> {
    public RefCountCache(int capacity = 0) : base(capacity) {
    }
};
}
