using System;

namespace BridaFen.PerfLib
{
	/// <summary>
	/// Keeps running statistics over the last windowSize samples and counts a sample as an
	/// anomaly when, with a full window, it lies more than maxStdDevs deviations above the mean.
	/// </summary>
	public class AnomalyDetector : IAnomalyDetector
	{
		private readonly float maxStdDevs;

		public AnomalyDetector(uint windowSize, float maxStdDevs)
		{
			this.maxStdDevs = maxStdDevs;
			Stats = new RunningStat(windowSize);
		}

		public event Action<IAnomalyDetector> AnomalyDetected;

		public int AnomalyCount { get; private set; }

		public RunningStat Stats { get; private set; }

		public void Reset()
		{
			Stats.Reset();
			AnomalyCount = 0;
		}

		public void Push(float newValue)
		{
			Stats.Push(newValue);
			if (Stats.Count < Stats.WindowSize || newValue <= Stats.Average + maxStdDevs * Stats.StdDev)
			{
				return;
			}
			AnomalyCount++;
			if (AnomalyDetected != null)
			{
				AnomalyDetected(this);
			}
		}
	}
}
