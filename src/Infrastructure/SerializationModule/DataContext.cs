/*
 * A registry of lookup functions keyed by type. Several accessors can be registered for one type,
 * and Get calls each with the id and returns the first non-null result, or null if none answers.
 * Register and Unregister report whether the set changed, so registering the same delegate twice
 * returns false and changes nothing.
 */
using System;
using System.Collections.Generic;

namespace BridaFen.Infrastructure.SerializationModule
{
    public class DataContext : IDisposable, IDataContext
    {
        private readonly IDictionary<Type, HashSet<Func<string, IData>>> _dataAcessors;

        public DataContext()
        {
            _dataAcessors = new Dictionary<Type, HashSet<Func<string, IData>>>();
        }

        public void Dispose()
        {
            _dataAcessors.Clear();
        }

        public bool Register(Type type, Func<string, IData> dataAcessor)
        {
            if (dataAcessor == null)
                throw new ArgumentNullException("dataAcessor");

            HashSet<Func<string, IData>> acessors;
            if (!_dataAcessors.TryGetValue(type, out acessors))
            {
                acessors = new HashSet<Func<string, IData>>();
                _dataAcessors.Add(type, acessors);
            }

            // HashSet uses delegate equality, which compares target and method, so a separate
            // delegate instance wrapping the same method on the same target counts as a duplicate.
            return acessors.Add(dataAcessor);
        }

        public bool Unregister(Type type, Func<string, IData> dataAcessor)
        {
            if (dataAcessor == null)
                throw new ArgumentNullException("dataAcessor");

            HashSet<Func<string, IData>> acessors;
            // A type's set stays in the dictionary even after its last accessor is removed. Get
            // then finds no accessor in it and returns null.
            if (!_dataAcessors.TryGetValue(type, out acessors))
                return false;

            return acessors.Remove(dataAcessor);
        }

        public IData Get(Type type, string id)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            HashSet<Func<string, IData>> dataAcessors;
            if (!_dataAcessors.TryGetValue(type, out dataAcessors))
                return null;

            // HashSet enumeration order is unspecified, so when several accessors can answer the
            // same id, registration order does not decide which result is returned.
            foreach (var dataAcessor in dataAcessors)
            {
                var data = dataAcessor(id);
                if (data != null)
                {
                    return data;
                }
            }

            return null;
        }
    }
}
