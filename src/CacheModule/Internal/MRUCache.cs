/*
 * Extends the reference-count cache so an entry whose count falls to zero moves into a limbo set
 * instead of being returned at once, and leaves it only when it expires, is forced out, or is
 * registered again. Time moves forward only through Tick, which then calls Free(1). Each entry's
 * lastAccess is stamped on setup, register and unregister. An entry counts as expired once Time -
 * lastAccess reaches ExpirationThreshold, and that threshold shrinks as TotalWeight grows past
 * springThreshold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.TimeModule;

namespace BridaFen.CacheModule.Internal {
/// <summary>
/// MRU (Most Recently Used) Cache.
/// </summary>
public abstract class MRUCache<N, R, E> : RefCountCache<N, R, E>,
ITickable where E : MRUCacheEntry<N, R>, new () {
    private readonly float _expirationTreshold;

    private readonly int _springThreshold;
    private readonly float _springStiffness;

    private HashSet<E> _limbo;

    public MRUCache(int capacity = 0,
        float expirationTreshold = 0.0f,
        int springThreshold = 0,
        float springStiffness = 0.0f)
    : base(capacity) {
        if (springThreshold < 0) {
            throw new ArgumentOutOfRangeException("springThreshold");
        }
        if (springStiffness < 0f) {
            throw new ArgumentOutOfRangeException("springStiffness");
        }

        this._expirationTreshold = expirationTreshold;

        this._springThreshold = springThreshold;
        this._springStiffness = springStiffness;

        this._limbo = new HashSet<E>();

        this.Time = 0f;
        this.enabled = true;
    }

    protected float ExpirationThreshold {
        get {
            // Example: treshold 10, stiffness 0.5, springThreshold 4 and TotalWeight 8 give 10 -
            // 0.5*4 = 8. A large weight can push this below zero, so every idle entry counts as
            // expired.
            return _expirationTreshold - _springStiffness * Math.Max(0, TotalWeight - _springThreshold);
        }
    }

    protected float Time {
        get; private set;
    }

    public bool enabled { set; get; }

    protected override void SetupEntry(E entry) {
        base.SetupEntry(entry);

        entry.lastAccess = Time;
    }

    protected override bool TryRemoveEntry(E entry) {
        // An entry in limbo has no holders, so it is returned directly without the base refCount
        // check.
        if (_limbo.Remove(entry)) {
            Return(entry);
            return true;
        }
        return base.TryRemoveEntry(entry);
    }

    protected override void RegisterEntry(E entry) {
        // This is read before the base increment, because afterwards refCount is no longer zero.
        var inLimbo = entry.refCount == 0 && _limbo.Contains(entry);
        base.RegisterEntry(entry);

        // update expiration flag
        entry.lastAccess = Time;

        // singup active
        if (entry.refCount > 0 && inLimbo) {
            _limbo.Remove(entry);
        }
    }

    protected override void UnregisterEntry(E entry) {
        entry.lastAccess = Time;

        // Decrements here instead of calling the base, which would return the entry at zero; the
        // refCount setter throws if the count would drop below zero.
        --entry.refCount;
        if (entry.refCount > 0) {
            return;
        }

        // With the default threshold of 0, zero elapsed time already counts as expired (0 >= 0),
        // so the entry is returned at once instead of entering limbo.
        if (CheckEntryExpired(entry)) {
            Return(entry);
        } else {
            _limbo.Add(entry);
        }
    }
    
    // recliam expired entries, aka, garbage collection
    public override void Free(int weight = 0, bool force = false) {
        var released = 0;
        // A weight of 0 means keep freeing while limbo has entries and any of them qualifies.
        while (_limbo.Count > 0 && (weight == 0 || released < weight)) {
            var items = _limbo.ToArray();
            // Forcing returns every limbo entry in the snapshot whatever its age, even if that
            // frees more than was asked.
            if (force) {
                foreach (var item in items) {
                    Return(item);
                    released += item.weight;
                }
                _limbo.ExceptWith(items);
            } else {
                // Where is lazy; Count and the foreach below each evaluate expiry again over the
                // snapshot array.
                var expired = items.Where(CheckEntryExpired);
                if (expired.Count() < 1) {
                    break;
                }
                var removed = new LinkedList<E>();
                foreach (var entry in expired) {
                    Return(entry);
                    released += entry.weight;

                    removed.AddLast(entry);
                    // Each pass stops early and the outer loop takes a fresh snapshot. With weight
                    // 1 and entries of weight 1, the first return makes released 1, which is not >
                    // 1, so a second entry is returned before the loop stops.
                    if (weight == 0 || released > weight) {
                        break;
                    }
                }
                _limbo.ExceptWith(removed);
            }
        }
    }

    private bool CheckEntryExpired(E entry) {
        var time_passed = Time - entry.lastAccess;
        return time_passed >= ExpirationThreshold;
    }
    
    // ticks limbo bag
    public void Tick(float deltaTime) {
        // Time advances only here, so without ticks no entry ages and limbo is emptied only by
        // forced or requested frees.
        this.Time += deltaTime;
        Free(1);
    }
};

public class MRUCacheEntry<N, R> : RefCountCacheEntry<N, R> {
    private float _lastAccess;
    internal float lastAccess {
        get {
            return _lastAccess;
        }
        set {
            _lastAccess = value;
        }
    }
};
}
