using System;
using BridaFen.Common.Singleton;
using UnityEngine;

namespace BridaFen.PerfLib
{
	/// <summary>
	/// Samples the frame time (milliseconds) and the managed heap size (megabytes) every frame
	/// into their anomaly detectors, and answers the memory figures. Frame times are not sampled
	/// while RecordFrameTimePaused is set, e.g. during loading screens.
	/// </summary>
	public class PerfLibController : Singleton<PerfLibController>, IMemoryChecker
	{
		private const uint FrameTimeWindow = 60;
		private const uint HeapWindow = 30;
		private const float MaxStdDevs = 3f;
		private const float BytesPerMegabyte = 1024f * 1024f;

		private readonly AnomalyDetector frameTimeDetector = new AnomalyDetector(FrameTimeWindow, MaxStdDevs);
		private readonly AnomalyDetector heapDetector = new AnomalyDetector(HeapWindow, MaxStdDevs);

		public IAnomalyDetector FrameTimeDetector { get { return frameTimeDetector; } }

		public IAnomalyDetector HeapDetector { get { return heapDetector; } }

		public bool RecordFrameTimePaused { get; set; }

		/// <summary>
		/// Megabytes of memory available to the process.
		/// </summary>
		public int SystemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}

		public long HeapSize
		{
			get { return GC.GetTotalMemory(false); }
		}

		public int GcCount
		{
			get { return GC.CollectionCount(0); }
		}

		private void Update()
		{
			if (!RecordFrameTimePaused)
			{
				frameTimeDetector.Push(Time.unscaledDeltaTime * 1000f);
			}
			heapDetector.Push(HeapSize / BytesPerMegabyte);
		}
	}
}
