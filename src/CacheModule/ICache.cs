/*
 * Declares a cache of resources R looked up by name N, where each added resource carries an
 * integer weight, 1 by default.
 */
using System;

namespace BridaFen.CacheModule {
    public interface ICache<N, R> {
        int TotalWeight { get; }

        void Initialize(Action<N, R> returnAction = null);
        bool GetResource(N name, out R resource);
        void AddResource(N name, R resource, int weight = 1);
        bool TryRemoveResource(R resource);
        void RegisterResource(R resource);
        void UnregisterResource(R resource);
        void Free(int weight = 0, bool force = false);
    }
}
