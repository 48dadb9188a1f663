/*
 * Counts holders per entry: registering raises the count and unregistering lowers it, and the
 * entry is returned as soon as the count reaches zero. Removal is refused while the count is above
 * zero. Because AddResource registers once, a freshly added resource has a count of 1.
 */
using System;

namespace BridaFen.CacheModule.Internal {
/// <summary>
/// RefCountCache is a counter based cache implementation.
/// Caches all resources and cleanups object on destruction.
/// </summary>
public abstract class RefCountCache<N, R, E> : CacheBase<N, R, E>
where E : RefCountCacheEntry<N, R>, new () {
    public RefCountCache(int capacity = 0) : base(capacity) {
    }

    protected override void SetupEntry(E entry) {
        // Every new entry starts at zero before AddResource's registration raises it to 1.
        entry.refCount = 0;
    }
    
    protected override bool TryRemoveEntry(E entry) {
        if (entry.refCount > 0) {
            return false;
        }

        // evacuate from the active locker
        Return(entry);

        return true;
    }

    public int GetRefCount(R resource) {
        E entry;
        if ((entry = GetEntry(resource)) == null) {
            // An unknown resource reports 0, the same as a cached entry with no holders.
            return 0;
        }
        return entry.refCount;
    }

    protected override void RegisterEntry(E entry) {
        ++entry.refCount;
    }

    protected override void UnregisterEntry(E entry) {
        // Unregistering an entry whose count is already 0 throws from the refCount setter.
        var refCount = --entry.refCount;
        if (refCount > 0) {
            return;
        }

        Return(entry);
    }
};

public class RefCountCacheEntry<N, R> : CacheBaseEntry<N, R> {
    private int _refCount;

    internal int refCount {
        get {
            return _refCount;
        }
        set {
            // Keeps counts non-negative, which turns an extra unregister into an exception.
            if (value < 0) {
                throw new ArgumentOutOfRangeException("value");
            }
            _refCount = value;
        }
    }
    public override string ToString() {
        return string.Format("[{0}] {1}", _refCount, base.ToString());
    }
};
}
