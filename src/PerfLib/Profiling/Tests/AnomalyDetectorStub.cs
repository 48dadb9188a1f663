/*
 * Test detector that pushes values into a RunningStat created with 100; it never raises
 * AnomalyDetected and its AnomalyCount stays zero.
 */
using System;

namespace BridaFen.PerfLib.Profiling.Tests
{
	public class AnomalyDetectorStub : IAnomalyDetector
	{
		public AnomalyDetectorStub ()
		{
			AnomalyCount = 0;
			Stats = new RunningStat(100);
		}
	
		public RunningStat Stats { get; private set; }
		public int AnomalyCount { get; private set; }
		public event Action<IAnomalyDetector> AnomalyDetected;

		public void Reset ()
		{
			Stats.Reset();
			AnomalyCount = 0;
		}

		public void Push (float newValue)
		{
			Stats.Push(newValue);
		}
	}
}
