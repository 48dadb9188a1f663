/*
 * Small extension helpers for string formatting and joining, for wrapping one item as a sequence,
 * and for removals that assert the item or key was present.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ModestTree
{
    public static class MiscExtensions
    {
        public static string Fmt(this string s, params object[] args)
        {
            return String.Format(s, args);
        }

        /// <summary>
        /// Lazy iterator: the item is yielded only when the result is enumerated, giving a
        /// one-element sequence.
        /// </summary>
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }

        public static string Join(this IEnumerable<string> values, string separator)
        {
            return String.Join(separator, values.ToArray());
        }

        /// <summary>
        /// Passes the Remove result to Assert.That, so removing an item that is not in the list
        /// reaches that check with false; the other overloads do the same.
        /// </summary>
        public static void RemoveWithConfirm<T>(this IList<T> list, T item)
        {
            bool wasRemoved = list.Remove(item);
            Assert.That(wasRemoved);
        }

        public static void RemoveWithConfirm<T>(this LinkedList<T> list, T item)
        {
            bool wasRemoved = list.Remove(item);
            Assert.That(wasRemoved);
        }

        public static void RemoveWithConfirm<TKey, TVal>(this IDictionary<TKey, TVal> dictionary, TKey key)
        {
            bool wasRemoved = dictionary.Remove(key);
            Assert.That(wasRemoved);
        }

        public static void RemoveWithConfirm<T>(this HashSet<T> set, T item)
        {
            bool wasRemoved = set.Remove(item);
            Assert.That(wasRemoved);
        }

        /// <summary>
        /// Reads before removing; for a missing key the indexer throws on the read, so the removal
        /// check is never reached.
        /// </summary>
        public static TVal GetValueAndRemove<TKey, TVal>(this IDictionary<TKey, TVal> dictionary, TKey key)
        {
            var val = dictionary[key];
            dictionary.RemoveWithConfirm(key);
            return val;
        }
    }
}
