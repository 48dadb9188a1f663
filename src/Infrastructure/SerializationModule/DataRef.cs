/*
 * Reference to an IData item that is serialized as its id alone and looks up the item lazily. A
 * DataRef is built either from the item itself, which supplies the id, or from an id with an
 * optional IDataContext. Reading value fetches the item from that context on first use and caches
 * it. After data-contract deserialization, the context comes from the StreamingContext. Equality
 * and hashing both go through value, so they can trigger the fetch.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaFen.Infrastructure.SerializationModule
{
    [DataContract]
    public struct DataRef<T> : IDataRef, IEquatable<DataRef<T>>, IEquatable<T> where T : IData
    {
        /// <summary>
        /// Only the id is a data member; the cached item and the context are rebuilt after
        /// deserialization.
        /// </summary>
        [DataMember]
        readonly string _id;

        T _value;
        IDataContext _dataContext;


        /// <summary>
        /// Rejects default(T), which is null for reference types, because the id is read from the
        /// item.
        /// </summary>
        public DataRef(T value)
        {
            if (EqualityComparer<T>.Default.Equals(default(T), value))
                throw new ArgumentNullException("value");

            _value = value;
            _id = _value.id;
            _dataContext = null;
        }

        public DataRef(string id)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            _id = id;
            _value = default(T);
            _dataContext = null;
        }

        /// <summary>
        /// With a context, value can resolve the id later; without one, value stays default.
        /// </summary>
        public DataRef(string id, IDataContext dataContext)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            _value = default(T);
            _id = id;
            _dataContext = dataContext;
        }

        public string id { get { return _id; } }

        public T value
        {
            get
            {
                // A struct getter that assigns _value caches the item in this copy only, so other
                // copies fetch it again. If the context returns default, the next read tries
                // again.
                if (EqualityComparer<T>.Default.Equals(default(T), _value))
                {
                    if (_dataContext != null)
                    {
                        _value = _dataContext.Get<T>(id);
                    }
                }

                return _value;
            }
        }

        /// <summary>
        /// Takes the IDataContext passed as the StreamingContext's Context; any other object leaves
        /// the context null.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext c)
        {
            _dataContext = c.Context as IDataContext;
        }

        #region IEquatable<DataRef<T>> Members

        public bool Equals(DataRef<T> other)
        {
            // The == operator compares id and resolved value, the same check that follows it.
            return this == other || string.Equals(_id, other._id) && object.Equals(this.value, other.value);
        }

        #endregion

        #region IEquatable<T> Members

        public bool Equals(T otherValue)
        {
            return this == otherValue || object.Equals(this.value, otherValue);
        }
        #endregion

        #region Object methods
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
                return true;

            if (other is DataRef<T>) return this.Equals((DataRef<T>)other);
            if (other is T) return this.Equals((T)other);

            return false;
        }

        /// <summary>
        /// Hashes the resolved item when there is one and the id otherwise, so one reference's hash
        /// changes once its item becomes available.
        /// </summary>
        public override int GetHashCode()
        {
            if (!EqualityComparer<T>.Default.Equals(default(T), this.value))
            {
                return this.value.GetHashCode();
            }
            return _id.GetHashCode();
        }
        #endregion

        #region Operators

        public static implicit operator T(DataRef<T> reference)
        {
            return reference.value;
        }

        public static implicit operator DataRef<T>(T value)
        {
            return new DataRef<T>(value);
        }

        /// <summary>
        /// Equality here is by id and resolved value.
        /// </summary>
        public static bool operator ==(DataRef<T> a, DataRef<T> b)
        {
            return string.Equals(a._id, b._id) && object.Equals(a.value, b.value);
        }

        public static bool operator !=(DataRef<T> a, DataRef<T> b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares by reference, unlike the DataRef overload, so a distinct but equal item gives
        /// false.
        /// </summary>
        public static bool operator ==(DataRef<T> dataRef, T value)
        {
            return object.ReferenceEquals(dataRef.value, value);
        }

        public static bool operator !=(DataRef<T> dataRef, T value)
        {
            return !object.ReferenceEquals(dataRef.value, value);
        }

        #endregion
    }
}
