namespace BridaFen.MVP.ResourceLoader.Messages
{
	/// <summary>
	/// Pairs an unload request with the response its caller holds.
	/// </summary>
	public class UnloadPair
	{
		public ProcessRequest UnloadRequest;
		public UnloadResponse UnloadResponse;
	}
}
