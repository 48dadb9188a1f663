namespace BridaFen.TimeModule {
	/// <summary>
	/// Something a time machine advances; it is skipped while not enabled.
	/// </summary>
	public interface ITickable {
		bool enabled { get; }
		void Tick(float deltaTime);
	}
}
