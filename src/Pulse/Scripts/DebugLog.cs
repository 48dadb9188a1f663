namespace BridaFen.Pulse.Scripts
{
	/// <summary>
	/// Game-side log calls, written to the engine's log.
	/// </summary>
	public static class DebugLog
	{
		public static void LogError(string message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
