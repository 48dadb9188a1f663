/*
 * Configures one shared listener, created once in the static constructor, and makes it the only
 * System.Diagnostics trace listener.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BridaFen.UnityTraceLogger
{
    public class UnityTraceListenerInstaller
    {
        static readonly UnityTraceListener _listener;

        public UnityTraceListenerInstaller()
        {
        }

        static UnityTraceListenerInstaller()
        {
            _listener = new UnityTraceListener();
        }

        public static UnityTraceListener Install(LogLevelType logLevel = LogLevelType.Debug | LogLevelType.Error | LogLevelType.Trace | LogLevelType.Warning, HashSet<string> blacklist = null, string logFormat = "[{0}] {1}") {
            _listener.logLevel = logLevel;
            _listener.blacklist = blacklist;
            _listener.logFormat = logFormat;
            // Clearing first drops any other listeners, so repeated Install calls reconfigure the
            // same listener instead of adding duplicates; AutoFlush flushes after each write.
            System.Diagnostics.Trace.Listeners.Clear();
            System.Diagnostics.Trace.Listeners.Add(_listener);
            System.Diagnostics.Trace.AutoFlush = true;
            return _listener;
        }
    }
}
