using System;

namespace BridaFen.TimeModule {
	/// <summary>
	/// Counts time up to its duration, raising Ticked on every tick and Elapsed at the end.
	/// </summary>
	public interface ITimer {
		event Action<float> Ticked;
		event Action Elapsed;
		float duration { get; set; }
		bool enabled { get; set; }
		bool autoReset { get; set; }
		float totalTime { get; }
		void Reset(bool autorun = true);
	}
}
