/*
 * Disposable registry that maps a type to a function resolving data from an id string; Register
 * and Unregister both return bool.
 */
using System;

namespace BridaFen.Infrastructure.SerializationModule {
    public interface IDataContext : IDisposable {
        IData Get(Type type, string id);
        bool Register(Type type, Func<string, IData> dataAccessor);
        bool Unregister(Type type, Func<string, IData> dataAccessor);
    }
}
