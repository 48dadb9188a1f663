/*
 * A named, identified timing context with start, stop and elapsed times, plus pause time in raw,
 * micro and milli forms; Pause, UnPause and Close drive it, and Payload carries attached data.
 */
namespace BridaFen.PerfLib
{
    /// <summary>
    /// Holds perf context state
    /// </summary>
    public interface IPerfContext
    {
        string Id { get; }

        string Name { get; }

        long StartTime { get; }

        long StopTime { get; }

        long Elapsed { get; }

        long ElapsedMicro { get; }

        long ElapsedMilli { get; }

        long PauseTime { get; }

        long PauseTimeMirco { get; }

        long PauseTimeMilli { get; }

        object Payload { get; }

        void Pause();

        void UnPause();

        void Close();
    }
}
