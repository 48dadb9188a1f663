using UnityUtils;

namespace BridaFen.Pulse.Scripts
{
	/// <summary>
	/// Error log of the domain models, written through the game's log.
	/// </summary>
	public static class DebugLog
	{
		public static void LogError(string message)
		{
			UnityLogger.LogError(message);
		}
	}
}
