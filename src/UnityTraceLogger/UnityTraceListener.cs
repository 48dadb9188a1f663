/*
 * Plugs into System.Diagnostics tracing as a TraceListener and forwards output to
 * UnityEngine.Debug. Plain Write and WriteLine calls count as Debug level, labelled with the
 * category when one is given. TraceEvent calls map their event type to a LogLevelType and use that
 * level's name as the label. Every path goes through Log, which filters by the logLevel mask and
 * the label blacklist, formats, and picks LogError, LogWarning or Log.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace BridaFen.UnityTraceLogger
{
	/// <summary>
	/// Sends trace output to the engine's log: errors as errors, warnings as warnings, the rest as
	/// plain messages. Levels left out of logLevel and categories in the blacklist are dropped;
	/// logFormat gets the level or category, then the message.
	/// </summary>
	public class UnityTraceListener : TraceListener
	{
		/// <summary>
		/// The default mask excludes Trace, so event types that map to Trace are dropped unless it
		/// is added.
		/// </summary>
		public LogLevelType logLevel = LogLevelType.Debug | LogLevelType.Info | LogLevelType.Warning | LogLevelType.Error;
		public HashSet<string> blacklist;
		public string logFormat = "[{0}] {1}";

		public override void Write(string message)
		{
			// Write and WriteLine behave the same, since each message becomes its own log entry.
			Log(LogLevelType.Debug, "Debug", message);
		}

		public override void WriteLine(string message)
		{
			Log(LogLevelType.Debug, "Debug", message);
		}

		public override void Write(string message, string category)
		{
			Log(LogLevelType.Debug, category, message);
		}

		public override void WriteLine(string message, string category)
		{
			Log(LogLevelType.Debug, category, message);
		}

		public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
		{
			LogLevelType level = LevelOf(eventType);
			// The label is the level's name, so Critical and Error events are both labelled Error,
			// and a blacklist entry such as Warning suppresses that whole level here.
			Log(level, level.ToString(), message);
		}

		public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
		{
			// With null args the format string is logged as is; otherwise string.Format can throw
			// on a malformed format.
			TraceEvent(eventCache, source, eventType, id, args == null ? format : string.Format(format, args));
		}

		static LogLevelType LevelOf(TraceEventType eventType)
		{
			switch (eventType)
			{
				case TraceEventType.Critical:
				case TraceEventType.Error:
					return LogLevelType.Error;
				case TraceEventType.Warning:
					return LogLevelType.Warning;
				case TraceEventType.Information:
					return LogLevelType.Info;
				case TraceEventType.Verbose:
					return LogLevelType.Debug;
				default:
					// Start, Stop, Suspend, Resume and Transfer all land here.
					return LogLevelType.Trace;
			}
		}

		void Log(LogLevelType level, string label, string message)
		{
			// A level passes only if its bit is in the mask; a null blacklist or null label skips
			// the blacklist test.
			if ((logLevel & level) == 0 || (blacklist != null && label != null && blacklist.Contains(label)))
			{
				return;
			}
			// With the default format, a warning "Disk low" becomes "[Warning] Disk low"; a null
			// logFormat logs the message alone.
			string text = string.Format(logFormat ?? "{1}", label, message);
			if (level == LogLevelType.Error)
			{
				UnityEngine.Debug.LogError(text);
			}
			else if (level == LogLevelType.Warning)
			{
				UnityEngine.Debug.LogWarning(text);
			}
			else
			{
				UnityEngine.Debug.Log(text);
			}
		}
	}
}
