using System;
using System.Collections.Generic;
using BridaFen.PerfLib.Internal;

namespace BridaFen.PerfLib
{
    /// <summary>
    /// Tracks mean, sample variance and standard deviation over the last WindowSize values.
    /// </summary>
    public class RunningStat
    {
        private CircularBuffer<float> _buffer;

        public RunningStat(uint windowSize)
        {
            WindowSize = windowSize;
            Average = 0.0f;
            Variance = 0.0f;
            StdDev = 0.0f;
            // One extra slot is kept so that, when full, First is the value leaving the window
            // while the newest value is already stored.
            _buffer = new CircularBuffer<float>(WindowSize + 1);
        }

        /// <summary>
        /// Gets the size of the window that this RunningStat is using.
        /// </summary>
        public uint WindowSize { get; private set; }

        /// <summary>
        /// Gets the average value for this RunningStat.
        /// </summary>
        public float Average { get; private set; }

        /// <summary>
        /// Gets the sum of squared deviations from the mean, divided by (n-1).
        /// </summary>
        public float Variance { get; private set; }

        /// <summary>
        /// Gets the standard deviation for this RunningStat.
        /// </summary>
        public float StdDev { get; private set; }

        /// <summary>
        /// Gets the number of items that are currently being tracked.
        /// </summary>
        public uint Count
        {
            get
            {
                return (uint)_buffer.Count;
            }
        }


        public float Last
        {
            get { return _buffer.Last; }
        }

        #region Public Methods
        /// <summary>
        /// Resets this running statistics window to just having data tracked.
        /// </summary>
        public void Reset()
        {
            _buffer.Reset();
            Average = 0.0f;
            Variance = 0.0f;
            StdDev = 0.0f;
        }

        /// <summary>
        /// Pushes a new value into the running statistics tracker.
        /// </summary>
        /// <param name="newValue"></param>
        public void Push(float newValue)
        {
            // store the value
            _buffer.Push(newValue);

            // Before the buffer is full, the statistics are recomputed from scratch over all
            // stored values; after that, an O(1) sliding update is used.
            if (HaveEnoughData())
            {
                IncrementalUpdate(newValue);
            }
            else
            {
                CompleteUpdate(newValue);
            }
        }

        /// <summary>
        /// Gets the last N items from this collection.  Recommended to not ask for too many more than
        /// you need for performance and memory sake.
        /// This method is a bit heavier than the others - it actually copies items from the running
        /// stat item array, so it does not simply return a collection with a few properties.
        /// Recommend caching the result if you need more than one or two properties.
        /// </summary>
        /// <param name="n"></param>
        /// <param name="items"></param>
        public void GetLastNItems(int n, List<float> items)
        {
            _buffer.GetLastNItems(n, items);
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Checks to see if there are enough items to provide descent quality values.
        /// </summary>
        /// <returns></returns>
        private bool HaveEnoughData()
        {
            return _buffer.IsFull;
        }

        /// <summary>
        /// Incrementally updates the average and variance with new value.
        /// </summary>
        /// <param name="newValue"></param>
        private void IncrementalUpdate(float newValue)
        {
            // Average is updated first; the variance delta needs both the new and the previous
            // mean.
            float prevAverage = Average;

            // M(k) = M(k-1) + ( +x[last] - x[first] ) / n
            Average += ComputeDeltaAverage(newValue, _buffer.First, WindowSize);

            // S(k) = S(k-1) + ( +x[last] - x[first] ) * ( ( +x[last] - M(k)[new] ) + ( -x[first] - M(k-1)[old] ) ) / ( n - 1 )
            Variance += ComputeDeltaVariance(newValue, _buffer.First, Average, prevAverage, WindowSize);

            // s(k) = sqrt( S(k) / ( n - 1 ) )
            StdDev = (float)Math.Sqrt(Variance);
        }

        /// <summary>
        /// Computes the delta of average.
        /// </summary>
        /// <param name="newValue"></param>
        /// <param name="oldValue"></param>
        /// <param name="windowSize"></param>
        /// <returns></returns>
        private static float ComputeDeltaAverage(float newValue, float oldValue, float windowSize)
        {
            return ( newValue - oldValue ) / windowSize;
        }

        /// <summary>
        /// Computes the delta of variance
        /// </summary>
        /// <param name="newValue"></param>
        /// <param name="oldValue"></param>
        /// <param name="average"></param>
        /// <param name="windowSize"></param>
        /// <returns></returns>
        private static float ComputeDeltaVariance(float newValue, float oldValue, float average, float prevAverage, float windowSize)
        {
            // Example with window 2 holding 1 and 3, mean 2 and variance 2, pushing 5: the mean
            // becomes 4 and the delta is (5-1)*((5-4)+(1-2))/1 = 0, so the variance stays 2,
            // matching 3 and 5.
            return (newValue - oldValue) * ((newValue - average) + (oldValue - prevAverage)) / (windowSize - 1.0f);
        }

        /// <summary>
        /// Completely updates the average and variance with the new value.
        /// </summary>
        /// <param name="newValue"></param>
        private void CompleteUpdate(float newValue)
        {
            Average = ComputeAverage(_buffer.Buffer, Count);
            Variance = ComputeVariance(_buffer.Buffer, Average, Count);
            StdDev = (float)Math.Sqrt(Variance);
        }

        /// <summary>
        /// Completely computes the average of a set of data.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private static float ComputeAverage(float[] data, uint count)
        {
            // An empty buffer gives 0 instead of dividing by zero.
            if (count < 1) return 0.0f;
            float avg = 0.0f;
            
            for (int i=0;i<count;i++)
            {
                avg += data[i];
            }

            return avg / count;
        }

        /// <summary>
        /// Completely computes the variance of a set of data.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="average"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private static float ComputeVariance(float[] data, float average, uint count)
        {
            // With zero or one sample the n-1 divisor would be zero or less, so 0 is returned
            // instead.
            if (count <= 1) return 0.0f;

            double var = 0.0f;
            for (int i=0;i<count;i++)
            {
                var += Math.Pow(data[i] - average, 2);
            }

            return (float)(var / (count - 1));
        }
        #endregion Private Methods
    }
}
