/*
 * Generic shortcuts over IDataContext that pass typeof(T) to the type-based Get, Register and
 * Unregister.
 */
using System;

namespace BridaFen.Infrastructure.SerializationModule
{
    public static class IDataContext_Extension
    {
        public static T Get<T>(this IDataContext self, string id) where T : IData
        {
            // The cast fails if the context returns an item that is not assignable to T.
            return (T)self.Get(typeof(T), id);
        }

        public static bool Register<T>(this IDataContext self, Func<string, IData> dataAccessor) where T : IData
        {
            return self.Register(typeof(T), dataAccessor);
        }

        public static bool Unregister<T>(this IDataContext self, Func<string, IData> dataAccessor) where T : IData
        {
            return self.Unregister(typeof(T), dataAccessor);
        }
    }
}
