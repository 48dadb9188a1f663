namespace BridaFen.DownloadModule {
	/// <summary>
	/// What a finished download hands over; the typed views extend it.
	/// </summary>
	public interface IPayload {
	}
}
