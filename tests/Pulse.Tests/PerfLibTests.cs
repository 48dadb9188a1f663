/*
 * Tests the profiling recorder on a clock moved by hand, and the frame-time anomaly detector on
 * fixed samples.
 */
using System.Collections.Generic;
using BridaFen.PerfLib;
using BridaFen.PerfLib.Profiling;
using Xunit;

namespace Pulse.Tests
{
	public class PerfLibTests
	{
		[Fact]
		public void ARecordedTimerLeavesOutPausesAndOpenTimersCloseWhenTheRecordingStops()
		{
			long now = 1000;
			// The clock reads the variable now, so every time step below is exact.
			var state = new RecorderState("session", () => now);
			var stopped = new List<PerfTimer>();
			var events = new List<PerfEvent>();
			state.TimerStopped += stopped.Add;
			state.EventRecorded += events.Add;

			state.StartTimer("load", "scene");
			now += 100;
			state.StartTimer("load", "scene");
			state.Pause();
			IPerfContext context = state.SwitchContext("HomeScene", null);
			now += 1000;
			state.UnPause();
			now += 50;
			state.StopTimer("LOAD", "scene");
			state.StartTimer("download");
			now += 30;
			state.Stop();
			state.RecordEvent("late");

			// Traced: load starts at 1000, and the second start at 1100 does not restart it; the
			// pause from 1100 to 2100 is left out, and stopping under the name LOAD at 2150 still
			// finds it, giving 100 + 50 = 150; the context entered at 1100 counts only 2100 to
			// 2180, which is 80; the event recorded after Stop is dropped.
			Assert.Equal(new[] { "load", "download" }, stopped.ConvertAll(t => t.name));
			Assert.Equal(150, stopped[0].Elapsed);
			Assert.Equal(30, stopped[1].Elapsed);
			Assert.Equal(80, context.Elapsed);
			Assert.Empty(events);
		}

		[Fact]
		public void AnAnomalyIsASampleFarAboveAFullWindow()
		{
			var detector = new AnomalyDetector(10, 2f);
			int raised = 0;
			detector.AnomalyDetected += d => raised++;
			// The 100 arrives before the window is full and raises nothing; the 200 arrives after
			// ten frames of 16 or 17 and is the one anomaly.
			foreach (float frame in new[] { 100f, 16f, 17f, 16f, 17f, 16f, 17f, 16f, 17f, 16f, 17f })
			{
				detector.Push(frame);
			}
			Assert.Equal(0, raised);

			detector.Push(200f);
			Assert.Equal(1, detector.AnomalyCount);
			Assert.Equal(1, raised);
		}
	}
}
