/*
 * Times one profiled context through an inner PerfTimer that the constructor starts, so timing
 * begins at creation. The properties read the timer. Pause, UnPause and Close check the timer's
 * state first, so repeated or out-of-order calls are ignored.
 */
using System;

namespace BridaFen.PerfLib.Profiling.Internal
{
	/// <summary>
	/// A context timed from its creation until Close, pauses excluded, in ticks of the given
	/// time provider.
	/// </summary>
	public class PerfContext : IPerfContext
	{
		private readonly string id;
		private readonly object payload;
		private readonly PerfTimer timer;

		public PerfContext(string id, string name, object payload, Func<long> timeProvider)
		{
			this.id = id;
			this.payload = payload;
			timer = new PerfTimer(name, timeProvider);
			timer.Start();
		}

		public string Id { get { return id; } }
		public string Name { get { return timer.name; } }
		public long StartTime { get { return timer.StartTime; } }
		public long StopTime { get { return timer.StopTime; } }
		public long Elapsed { get { return timer.Elapsed; } }
		public long ElapsedMicro { get { return timer.ElapsedMicro; } }
		public long ElapsedMilli { get { return timer.ElapsedMilli; } }
		public long PauseTime { get { return timer.PauseTime; } }
		public long PauseTimeMirco { get { return timer.PauseTimeMicro; } }
		public long PauseTimeMilli { get { return timer.PauseTimeMilli; } }
		public object Payload { get { return payload; } }

		public void Pause()
		{
			// Pausing a stopped or already paused timer is ignored.
			if (!timer.IsStopped && !timer.IsPaused)
			{
				timer.Pause();
			}
		}

		public void UnPause()
		{
			// Only a paused timer resumes; otherwise nothing happens.
			if (timer.IsPaused)
			{
				timer.UnPause();
			}
		}

		public void Close()
		{
			// A second Close leaves the first stop time unchanged.
			if (!timer.IsStopped)
			{
				timer.Stop();
			}
		}
	}
}
