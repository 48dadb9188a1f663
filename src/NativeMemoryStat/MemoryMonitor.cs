using System;
using System.Collections.Generic;
using BridaFen.Common.Singleton;
using BridaFen.PerfLib.Profiling;
using UnityEngine;

namespace NativeMemoryStat
{
	/// <summary>
	/// Watches the memory load of the process once a second. When it reaches the runtime's
	/// high-load threshold, it produces one report of the memory figures; the next report comes
	/// only after the load has dropped below the threshold again.
	/// </summary>
	public class MemoryMonitor : Singleton<MemoryMonitor>
	{
		private const float CheckInterval = 1f;

		public event Action<object> AnalyticsProduced;

		private float nextCheck;
		private bool reported;

		private void Update()
		{
			if (Time.realtimeSinceStartup < nextCheck)
			{
				return;
			}
			nextCheck = Time.realtimeSinceStartup + CheckInterval;

			GCMemoryInfo info = GC.GetGCMemoryInfo();
			bool low = info.HighMemoryLoadThresholdBytes > 0 && info.MemoryLoadBytes >= info.HighMemoryLoadThresholdBytes;
			if (low && !reported && AnalyticsProduced != null)
			{
				AnalyticsProduced(new Dictionary<string, object>
				{
					{ AnalyticsListener.KEY_MEM_HEAP_SIZE, GC.GetTotalMemory(false) },
					{ AnalyticsListener.KEY_MEM_SYSTEM_SIZE, info.TotalAvailableMemoryBytes / (1024 * 1024) },
					{ AnalyticsListener.KEY_MEM_GC_COUNT, GC.CollectionCount(0) }
				});
			}
			reported = low;
		}
	}
}
