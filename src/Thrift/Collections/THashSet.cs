/*
 * Wraps a HashSet<T> behind ICollection<T>, passing adds, removals, lookups, copying, counting and
 * enumeration to it; IsReadOnly always returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Thrift.Collections
{
    /// <summary>
    /// Simple wrapper around HashSet to facilitate code generation.
    /// </summary>
    /// <typeparam name="T">
    /// Type of item in the set.
    /// </typeparam>
    [Serializable]
    public class THashSet<T> : IEnumerable, ICollection<T>
    {
        private HashSet<T> set = new HashSet<T>();

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return set.GetEnumerator();
        }

        public int Count
        {
            get { return set.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// A duplicate item is ignored, and the Boolean result of HashSet.Add is discarded.
        /// </summary>
        public void Add(T item)
        {
            set.Add(item);
        }

        public void Clear()
        {
            set.Clear();
        }

        public bool Contains(T item)
        {
            return set.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            set.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Both this public non-generic enumerator and the explicit generic one walk the same inner
        /// set.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return set.GetEnumerator();
        }

        public bool Remove(T item)
        {
            return set.Remove(item);
        }
    }
}
