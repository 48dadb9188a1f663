using System.Diagnostics;

namespace BridaFen.DownloadModule {
	/// <summary>
	/// Clock that download requests stamp their stages with.
	/// </summary>
	public static class TimeProvider {
		public delegate long Delegate();

		/// <summary>
		/// Milliseconds of a monotonic clock.
		/// </summary>
		public static readonly Delegate Default = () => Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency;
	}
}
