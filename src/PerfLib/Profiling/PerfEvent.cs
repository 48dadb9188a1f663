namespace BridaFen.PerfLib.Profiling
{
	/// <summary>
	/// A named moment recorded with its time in ticks and an optional payload.
	/// </summary>
	public class PerfEvent
	{
		public readonly string name;
		public readonly string category;
		public readonly long timestamp;
		public readonly object payload;

		public PerfEvent(string name, string category, long timestamp, object payload)
		{
			this.name = name;
			this.category = category;
			this.timestamp = timestamp;
			this.payload = payload;
		}
	}
}
