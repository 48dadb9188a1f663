/*
 * Turns numbers into the base text value, skipping work when the number equals the last one set.
 * Each setter caches its last number, starting at the type's minimum so the first real value is
 * shown; Value and Percent share one int cache, and SetFraction writes through without caching.
 */
namespace BridaFen.Pulse.App.Controllers.Common
{
    public class NumberTextController : ExtendedTextController
    {
        int localIntValue = int.MinValue;
        long localLongValue = long.MinValue;
        double localDoubleValue = double.MinValue;

        /// <summary>
        /// Hides the base string Value; base.Value below sets the displayed text.
        /// </summary>
        public int Value
        {
            set
            {
                if (value == localIntValue)
                {
                    return;
                }

                localIntValue = value;
                base.Value = localIntValue.ToString();
            }
        }

        public long LongValue
        {
            set
            {
                if (value == localLongValue)
                {
                    return;
                }

                localLongValue = value;
                base.Value = localLongValue.ToString();
            }
        }

        public int Percent
        {
            set
            {
                if (value == localIntValue)
                {
                    return;
                }
                localIntValue = value;
                // For example 42 becomes "42%".
                base.Value = string.Format("{0}%", localIntValue);
            }
        }

        public double DoubleValue
        {
            set
            {
                if (value == localDoubleValue)
                {
                    return;
                }

                localDoubleValue = value;
                base.Value = localDoubleValue.ToString();
            }
        }

        public void SetFraction(int numerator, int denominator)
        {
            // For example 3 and 10 become "3/10".
            base.Value = string.Format("{0}/{1}", numerator, denominator);
        }
    }
}
