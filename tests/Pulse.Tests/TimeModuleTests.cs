/*
 * Runs the game's timers against the frame loop and against a hand-driven time machine. The first
 * two tests load the game and wait frames until the timer or countdown fires. The third sets the
 * clock by hand, ticks a TimeMachine with scale 2, and checks what each timer has counted.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.TimeModule;
using UnityEngine;
using Xunit;

namespace Pulse.Tests
{
	public class TimeModuleTests
	{
		/// <summary>
		/// Lets the test set the time the machine reads.
		/// </summary>
		class Clock : ITimeProvider
		{
			public float Time { get; set; }
		}

		[Fact]
		public void ATimerFromTheGamesFactoryElapsesOnTheFrameLoop()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				ITimer timer = container.Resolve<ITimerFactory>().Create();
				bool elapsed = false;
				timer.Elapsed += () => elapsed = true;
				timer.duration = 0.05f;
				// Reset(true) starts the timer enabled, while Reset(false) below leaves the
				// repeating one stopped.
				timer.Reset(true);

				Assert.True(TestGame.RunUntil(() => elapsed));
				// A timer without autoReset turns itself off once it has elapsed.
				Assert.False(timer.enabled);
			}
		}

		[Fact]
		public void AFinishedCountdownDoesNotFinishAgainWhenItsObjectIsShownAgain()
		{
			using (var server = TestGame.StartServer())
			{
				TestGame.Load();
				var timer = new GameObject().AddComponent<TimerController>();
				int finished = 0;
				timer.TimerFinished += () => finished++;
				timer.StartTimer(0.05);
				Assert.True(TestGame.RunUntil(() => finished > 0));

				timer.gameObject.SetActive(false);
				timer.gameObject.SetActive(true);
				// Wait up to 1 for a second finish, which must not come after the object is hidden
				// and shown again.
				TestGame.RunUntil(() => finished > 1, 1);
				Assert.Equal(1, finished);
			}
		}

		[Fact]
		public void TheMachineTicksScaledTimeAndADisabledTimerMakesNothingUp()
		{
			var clock = new Clock();
			// The scale is 2, so 0.3 clock seconds give 0.6 of timer time.
			var machine = new TimeMachine(clock, 2f);
			var timers = new TimerFactory(machine);
			var once = (Timer)timers.Create();
			var repeating = (Timer)timers.Create();
			int onceElapsed = 0, repeatingElapsed = 0;
			once.Elapsed += () => onceElapsed++;
			repeating.Elapsed += () => repeatingElapsed++;
			once.duration = repeating.duration = 1f;
			repeating.autoReset = true;
			once.Reset(true);
			repeating.Reset(false);

			clock.Time = 0.3f;
			machine.Tick();
			Assert.Equal(0.6f, once.totalTime, 3);
			// While disabled, the repeating timer counts nothing.
			Assert.Equal(0f, repeating.totalTime);

			repeating.enabled = true;
			clock.Time = 0.6f;
			machine.Tick();
			Assert.Equal(1, onceElapsed);
			// At clock 0.6 the once timer reaches 1.2, which is past its 1-second duration, so it
			// elapses and stops.
			Assert.False(once.enabled);

			clock.Time = 1.2f;
			machine.Tick();
			clock.Time = 1.8f;
			machine.Tick();
			Assert.Equal(1, onceElapsed);
			// Each later tick adds 0.6 clock seconds, which is 1.2 scaled, past the duration. The
			// auto-resetting timer elapses at both ticks and stays on, while the stopped once
			// timer stays at one.
			Assert.Equal(2, repeatingElapsed);
			Assert.True(repeating.enabled);
		}
	}
}
