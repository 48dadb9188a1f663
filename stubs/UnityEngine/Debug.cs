// Stand-in for the Unity engine: Debug, writing the log to the console, and Profiler.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string level, object message)
		{
			string text = (level.Length > 0 ? level + ": " : "") + (message ?? "Null");
			if (level.Length > 0)
			{
				Console.Error.WriteLine(text);
			}
			else
			{
				Console.WriteLine(text);
			}
		}

		public static void Log(object message)
		{
			Write("", message);
		}

		public static void Log(object message, Object context)
		{
			Write("", message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning", message);
		}

		public static void LogWarning(object message, Object context)
		{
			Write("Warning", message);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			Write("Warning", string.Format(format, args));
		}

		public static void LogError(object message)
		{
			Write("Error", message);
		}

		public static void LogError(object message, Object context)
		{
			Write("Error", message);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			Write("Error", string.Format(format, args));
		}

		public static void LogException(Exception exception)
		{
			Write("Exception", exception);
		}

		public static void LogException(Exception exception, Object context)
		{
			Write("Exception", exception);
		}
	}

	// No profiler runs here: the setting is only kept.
	public static class Profiler
	{
		public static int maxNumberOfSamplesPerFrame { get; set; }
	}
}
