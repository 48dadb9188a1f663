using UnityEngine;

namespace UnityUtils
{
	/// <summary>
	/// The game's log: info and error lines go to the engine's Debug log.
	/// </summary>
	public static class UnityLogger
	{
		public static void LogInfo(string message)
		{
			Debug.Log(message);
		}

		public static void LogError(string message)
		{
			Debug.LogError(message);
		}
	}
}
