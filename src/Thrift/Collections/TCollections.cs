using System.Collections;
using System.Collections.Generic;

namespace Thrift.Collections
{
    /// <summary>
    /// Utilities for generated struct comparison.
    /// </summary>
    /// <remarks>
    /// Supports deep comparison of nested lists and maps.
    /// </remarks>
    public class TCollections
    {
        /// <summary>
        /// Two nulls are equal, and exactly one null is unequal. Elements that are themselves
        /// enumerable are compared in order, recursively, so for sets the result depends on
        /// enumeration order.
        /// </summary>
        public static bool Equals(IEnumerable first, IEnumerable second)
        {
            // null check
            if (first == null && second == null)
            {
                return true;
            }
            else if (first == null || second == null)
            {
                return false;
            }

            var enumerator1 = first.GetEnumerator();
            var enumerator2 = second.GetEnumerator();

            var moveNext1 = enumerator1.MoveNext();
            var moveNext2 = enumerator2.MoveNext();

            while (moveNext1 && moveNext2)
            {
                var enumerable1 = enumerator1.Current as IEnumerable;
                var enumerable2 = enumerator2.Current as IEnumerable;

                // One element enumerable and the other not never match, even if they would compare
                // equal.
                if (enumerable1 != null && enumerable2 != null)
                {
                    // deep compare for nested enumerables
                    if (!Equals(enumerable1, enumerable2))
                    {
                        return false;
                    }
                }
                else if ((enumerable1 == null) ^ (enumerable2 == null))
                {
                    // no match if either of them is not enumerables
                    return false;
                }
                else if (!object.Equals(enumerator1.Current, enumerator2.Current))
                {
                    // otherwise, use regular equals check
                    return false;
                }

                moveNext1 = enumerator1.MoveNext();
                moveNext2 = enumerator2.MoveNext();
            }

            // A length mismatch leaves one enumerator with items remaining, so the result is
            // false.
            return moveNext1 == moveNext2;
        }

        /// <summary>
        /// Calculates hash code for enumerables.
        /// </summary>
        /// <remarks>
        /// Supports deep calculation for nested lists and maps.
        /// </remarks>
        public static int GetHashCode(IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return 0;
            }

            int hashcode = 0;
            foreach (var element in enumerable)
            {
                var innerEnumerable = element as IEnumerable;
                // A null element outside a nested enumerable throws here.
                var innerHashCode = (innerEnumerable != null) ? GetHashCode(innerEnumerable) : element.GetHashCode();
                // The hash depends on order, for example {1,2} gives (397^1)*397^2 while {2,1}
                // gives (397^2)*397^1.
                hashcode = (hashcode * 397) ^ innerHashCode;
            }
            return hashcode;
        }
    }
}
