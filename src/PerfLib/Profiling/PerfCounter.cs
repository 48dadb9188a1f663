using System.Collections.Generic;

namespace BridaFen.PerfLib.Profiling
{
	/// <summary>
	/// Named values sampled together at one time in ticks.
	/// </summary>
	public class PerfCounter
	{
		public readonly string name;
		public readonly IEnumerable<KeyValuePair<string, double>> series;
		public readonly string category;
		public readonly long timestamp;

		public PerfCounter(string name, IEnumerable<KeyValuePair<string, double>> series, string category, long timestamp)
		{
			this.name = name;
			this.series = series;
			this.category = category;
			this.timestamp = timestamp;
		}
	}
}
