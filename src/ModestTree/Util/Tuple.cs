using System;

namespace ModestTree.Util
{
    // Use this with great caution
    // A tuple is an unordered collection of unnamed items and so is highly prone to bugs
    // But sometimes it's useful, when you are writing a huge amount of code that you want to keep as minimal as possible
    public class Tuple<T1, T2>
    {
        /// <summary>
        /// Readonly fields keep the hash stable while the tuple is a dictionary or set key.
        /// </summary>
        public readonly T1 First;
        public readonly T2 Second;

        public Tuple()
        {
            First = default(T1);
            Second = default(T2);
        }

        public Tuple(T1 first, T2 second)
        {
            this.First = first;
            this.Second = second;
        }

        /// <summary>
        /// Only a tuple with exactly these type arguments can compare equal; anything else gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var that = obj as Tuple<T1, T2>;

            if (that == null)
            {
                return false;
            }

            // Resolves to the typed overload below.
            return Equals(that);
        }

        public bool Equals(Tuple<T1, T2> that)
        {
            if (that == null)
            {
                return false;
            }

            // Object.Equals treats two nulls as equal and otherwise uses the first item's own
            // Equals.
            return Object.Equals(this.First, that.First) && Object.Equals(this.Second, that.Second);
        }

        public override int GetHashCode()
        {
            // Items hashing 1 and 2 give (17*29+1)*29+2 = 14328; null items count as 0, and
            // overflow wraps in the default unchecked context.
            int hashCode = 17;

            hashCode =
                hashCode
                * 29 + (ReferenceEquals(this.First, null) ? 0 : this.First.GetHashCode());

            hashCode =
                hashCode
                * 29 + (ReferenceEquals(this.Second, null) ? 0 : this.Second.GetHashCode());

            return hashCode;
        }
    }

    // Use this with great caution
    // Related to above, but with 3 objects
    // A tuple is an unordered collection of unnamed items and so is highly prone to bugs
    // But sometimes it's useful, when you are writing a huge amount of code that you want to keep as minimal as possible
    public class Tuple<T1, T2, T3>
    {
        public readonly T1 First;
        public readonly T2 Second;
        public readonly T3 Third;

        public Tuple()
        {
            First = default(T1);
            Second = default(T2);
            Third = default(T3);
        }

        public Tuple(T1 first, T2 second, T3 third)
        {
            this.First = first;
            this.Second = second;
            this.Third = third;
        }

        public override bool Equals(object obj)
        {
            var that = obj as Tuple<T1, T2, T3>;

            if (that == null)
            {
                return false;
            }

            return Equals(that);
        }

        public bool Equals(Tuple<T1, T2, T3> that)
        {
            if (that == null)
            {
                return false;
            }

            return
                Object.Equals(this.First, that.First)
                && Object.Equals(this.Second, that.Second)
                && Object.Equals(this.Third, that.Third);
        }

        public override int GetHashCode()
        {
            // Weighted sum: item hashes 1, 2, 3 give 17+62+141 = 220; null items count as 0, and
            // overflow wraps in the default unchecked context.
            int hashCode = 17 * (ReferenceEquals(First, null) ? 0 : First.GetHashCode());
            hashCode += 31 * (ReferenceEquals(Second, null) ? 0 : Second.GetHashCode());
            hashCode += 47 * (ReferenceEquals(Third, null) ? 0 : Third.GetHashCode());
            return hashCode;
        }
    }
}
