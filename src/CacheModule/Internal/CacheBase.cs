/*
 * Generic cache core that maps both names and resources to entries, tracks total weight against an
 * optional capacity, and leaves usage tracking to subclasses through TryRemoveEntry, RegisterEntry
 * and UnregisterEntry. Initialize must run exactly once before any public operation; it stores an
 * optional callback. AddResource validates its input, removes an entry already cached under the
 * same name, forces Free when capacity would be exceeded, builds the entry through SetupEntry,
 * indexes it and registers it once, so the caller starts as a holder. Return is the shared exit
 * path: it drops an entry from both indexes, runs the callback and subtracts the entry's weight.
 */
using System;
using System.Collections.Generic;

namespace BridaFen.CacheModule.Internal {
// If you want to add event handling on caching and returning,
// please extend an entry to extend CacheBase.
//
//  swap entry:
//      entry = entry of the old resource to replace
//
//           entry=A   new=C
//    +--+-----V---+---V---+----+
//    |  | A(old)  |  C    |    |
//    +--+----^----+----V--+----+
//        +---+  resource   +---+
//           V              |
//     +-----+---+       +--V--+
//     |new  |old|       | new |
//     |entry|   |       |     |
//     +-----+---+       +-----+
//
public abstract class CacheBase<N, R, E> : IInspectable, ICache<N, R>
where E : CacheBaseEntry<N, R>, new () {
    /// <summary>
    /// Zero means unlimited; weight limits are checked only when this is positive.
    /// </summary>
    private readonly int _capacity;

    private readonly Dictionary<N, E> _nameIndex;
    private readonly Dictionary<R, E> _resourceIndex;

    private Action<N, R> _returnAction;
    private bool _initialized;

    public bool verbose;
    
    /// <summary>
    /// Sum of the weights of all indexed entries, raised in AddResource and lowered in Return.
    /// </summary>
    public virtual int TotalWeight { private set; get; }
    
    protected abstract bool TryRemoveEntry(E entry);
    protected abstract void RegisterEntry(E entry);
    protected abstract void UnregisterEntry(E entry);

    protected CacheBase(int capacity = 0) {
        if (capacity < 0) {
            throw new ArgumentOutOfRangeException("capacity");
        }
        this._capacity = capacity;
        this.TotalWeight = 0;

        this._nameIndex = new Dictionary<N, E>();
        this._resourceIndex = new Dictionary<R, E>();
        this._returnAction = null;
        this._initialized = false;
    }

    public virtual void Initialize(Action<N, R> returnAction = null) {
        if (_initialized) {
            throw new InvalidOperationException("Cache already initialized!");
        }
        this._returnAction = returnAction;
        this._initialized = true;
    }

    protected void CheckInitialized() {
        if (!_initialized) {
            throw new InvalidOperationException("Cache not initialized!");
        }
    }

    public void AddResource(N name, R resource, int weight = 1) {
        CheckInitialized();

        // The default value of N is rejected, so an int name of 0 is refused just like a null
        // reference.
        if (Equals(name, default(N))) {
            throw new ArgumentNullException("name");
        }
        if (Equals(resource, default(R))) {
            throw new ArgumentNullException("resource");
        }
        // Weight must be at least 1, and no more than the capacity when one is set.
        if (weight < 1 || (_capacity > 0 && weight > _capacity)) {
            throw new ArgumentOutOfRangeException("weight");
        }
        // An entry already cached under this name is removed first; it must not be in use.
        E existing;
        if (_nameIndex.TryGetValue(name, out existing) && !TryRemoveEntry(existing)) {
            throw new InvalidOperationException("Resource name already in use!");
        }
        // Example: with capacity 10, TotalWeight 8 and weight 5, this asks Free for 3 with force
        // set, and still throws if the total stays above 10.
        if (_capacity > 0 && TotalWeight + weight > _capacity) {
            Free(TotalWeight + weight - _capacity, true);
            if (TotalWeight + weight > _capacity) {
                throw new Exception("Cache is full!");
            }
        }

        // setup new entry
        var entry = new E();
        entry.name = name;
        entry.resource = resource;
        entry.weight = weight;
        entry.verbose = verbose;
        // Subclass hook that runs before the entry is indexed or registered.
        SetupEntry(entry);

        // register
        _nameIndex[entry.name] = entry;
        _resourceIndex[entry.resource] = entry;
        TotalWeight += entry.weight;

        // The new resource is registered once at once, so the adder counts as its first holder.
        RegisterResource(entry.resource);
    }

    protected virtual void SetupEntry(E entry) {
    }

    protected E GetEntry(R resource) {
        E entry;
        if (!_resourceIndex.TryGetValue(resource, out entry)) {
            return null;
        } else {
            return entry;
        }
    }

    protected E GetEntry(N name) {
        E entry;
        if (!_nameIndex.TryGetValue(name, out entry)) {
            return null;
        } else {
            return entry;
        }
    }
    
    public bool GetResource(N name, out R resource) {
        CheckInitialized();

        E entry;
        if ((entry = GetEntry(name)) == null) {
            resource = default(R);
            return false;
        } else {
            resource = entry.resource;
            return true;
        }
    }
    
    public bool TryRemoveResource(R resource) {
        CheckInitialized();

        E entry;
        if (!_resourceIndex.TryGetValue(resource, out entry)) {
            // An unknown resource counts as already removed.
            return true;
        }

        return TryRemoveEntry(entry);
    }

    // to call by someone who acquired the cache entry.
    public void RegisterResource(R resource) {
        CheckInitialized();

        // The dictionary indexer throws KeyNotFoundException for a resource that is not cached.
        RegisterEntry(_resourceIndex[resource]);
    }

    // to call by someone who released the cache entry.
    public void UnregisterResource(R resource) {
        CheckInitialized();

        UnregisterEntry(_resourceIndex[resource]);
    }

    // recalaim expiredentries, aka, garbage collectoin
    public virtual void Free(int weight = 0, bool force = false) {
        // The base version frees nothing; subclasses that keep idle entries override it.
        CheckInitialized();
    }

    /// <summary>
    /// No initialization check here. The callback sees the entry after it has left both indexes but
    /// before its weight is subtracted.
    /// </summary>
    protected void Return(E entry) {
        // unregister
        _nameIndex.Remove(entry.name);
        _resourceIndex.Remove(entry.resource);
        if (_returnAction != null) {
            _returnAction(entry.name, entry.resource);
        }

        TotalWeight -= entry.weight;
    }
};

/// <summary>
/// AddResource fills these fields; SetupEntry can add more state in subclasses.
/// </summary>
public class CacheBaseEntry<N, R> {
    internal N name;
    internal R resource;
    internal int weight;
    internal bool verbose;
    public override string ToString() {
        return name.ToString();
    }
}
}
