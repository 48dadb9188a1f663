/*
 * Test context whose times come from the provider it is given: StartTime is read once at
 * construction, Elapsed is read live, and each Pause and UnPause pair adds its gap to PauseTime.
 */
using System;
using BridaFen.PerfLib.Profiling.Tests;

namespace BridaFen.PerfLib.Profiling.Tests
{
	public class PerfContextStub : IPerfContext
	{
		private readonly string id;
		private readonly string name;
		private readonly object payload;
		/// <summary>
		/// Clock reading at the latest Pause, used by the next UnPause.
		/// </summary>
		private long pTime;

		public PerfContextStub (string id, string name, Object payload, Func<long> timeProvider)
		{
			this.id = id;
			this.name = name;
			this.payload = payload;
			Time = timeProvider;
			StartTime = Time();
			PauseTime = 0;
		}

		public string Id { get { return id; } }
		public string Name { get { return name; } }
		public long StartTime { get; set; }
		public long StopTime { get; set; }
		public long Elapsed { get { return Time() - StartTime; } }
		public long ElapsedMicro { get { return Elapsed / 10; } }
		public long ElapsedMilli { get { return Elapsed; } }
		public long PauseTime { get; set; }
		public long PauseTimeMirco { get { return PauseTime / 10; } }
		public long PauseTimeMilli { get { return PauseTime; } }
		public Object Payload { get { return payload; } }
		public Func<long> Time { get; set; }

		public void Pause()
		{
			pTime = Time();
		}
		
		public void UnPause()
		{
			PauseTime += Time() - pTime;
		}

		/// <summary>
		/// Close only clears the accumulated pause time; the start and stop times keep their
		/// values.
		/// </summary>
		public void Close()
		{
			PauseTime = 0L;
		}
	}
}
