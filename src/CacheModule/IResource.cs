/*
 * Declares a disposable named resource whose dependencies are of its own type R.
 */
using System;
using System.Collections.Generic;

namespace BridaFen.CacheModule {
    public interface IResource<R> : IDisposable where R : IResource<R> {
        string Name { get; }
        IEnumerable<R> Dependencies { get; }
    }
}
