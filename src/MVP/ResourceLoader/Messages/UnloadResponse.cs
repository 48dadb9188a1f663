namespace BridaFen.MVP.ResourceLoader.Messages
{
	/// <summary>
	/// The state of one unload; it is done once the state leaves None, Acknowledge and
	/// Unloading.
	/// </summary>
	public class UnloadResponse
	{
		public UnloadResponse(UnloadState state)
		{
			CurrentState = state;
		}

		public UnloadResponse(UnloadState state, string error)
		{
			CurrentState = state;
			Error = error;
		}

		public UnloadState CurrentState { get; private set; }

		public string Error { get; private set; }

		public bool IsDone
		{
			get
			{
				return CurrentState != UnloadState.None && CurrentState != UnloadState.Acknowledge && CurrentState != UnloadState.Unloading;
			}
		}

		public void Update(UnloadState state)
		{
			CurrentState = state;
		}
	}
}
