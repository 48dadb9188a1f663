/*
 * Bit flags for log levels, so one mask can enable several levels at once.
 */
using System;

namespace BridaFen.UnityTraceLogger
{
	[Flags]
	public enum LogLevelType
	{
		Trace = 1,
		Debug = 2,
		Info = 4,
		Warning = 8,
		Error = 16
	}
}
