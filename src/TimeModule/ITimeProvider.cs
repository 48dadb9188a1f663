namespace BridaFen.TimeModule {
	public interface ITimeProvider {
		/// <summary>
		/// Current time in seconds.
		/// </summary>
		float Time { get; }
	}
}
