namespace BridaFen.MVP.ResourceLoader.Messages
{
	/// <summary>
	/// The state of one load, shared by the loader and every caller that asked for the same
	/// resource. It is done once the state leaves None, Acknowledge and Loading.
	/// </summary>
	public class LoadResponse
	{
		public LoadResponse(LoadState state)
		{
			CurrentState = state;
		}

		public LoadResponse(LoadState state, string error)
		{
			CurrentState = state;
			Error = error;
		}

		public LoadState CurrentState { get; private set; }

		public UnityEngine.Object Content { get; private set; }

		public string Error { get; private set; }

		public bool IsDone
		{
			get
			{
				return CurrentState != LoadState.None && CurrentState != LoadState.Acknowledge && CurrentState != LoadState.Loading;
			}
		}

		public void Update(LoadState state)
		{
			CurrentState = state;
		}

		public void Update(LoadState state, UnityEngine.Object content)
		{
			Content = content;
			CurrentState = state;
		}

		public void Update(LoadState state, string error)
		{
			Error = error;
			CurrentState = state;
		}
	}
}
