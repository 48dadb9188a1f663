/*
 * Runs coroutines on two kinds of context: a thread-backed one from
 * ThreadConcurrencyContextFactory over a ThreadConcurrencyRunner, and a Unity one that attaches a
 * component to a GameObject. StartCoroutine takes an end callback that receives null on normal
 * completion or the exception the coroutine threw.
 */
using System;
using System.Collections;
using System.Threading;
using BridaFen.Concurrency;
using BridaFen.Concurrency.Thread;
using BridaFen.Concurrency.Unity;
using UnityEngine;
using Xunit;

namespace Pulse.Tests
{
	public class ConcurrencyTests
	{
		/// <summary>
		/// Calls step and yields once per count, then throws fail if one is given, so the failure
		/// comes only after every step has run.
		/// </summary>
		static IEnumerator Steps(int count, Action<int> step, Exception fail = null)
		{
			for (int i = 0; i < count; i++)
			{
				step(i);
				yield return null;
			}
			if (fail != null)
			{
				throw fail;
			}
		}

		[Fact]
		public void AThreadContextRunsItsCoroutinesToTheEndAndHandsOnTheirFailure()
		{
			var locker = new object();
			var runner = new ThreadConcurrencyRunner(locker);
			try
			{
				IConcurrencyContext context;
				lock (locker)
				{
					// The context is created while holding the lock object the runner was given.
					context = new ThreadConcurrencyContextFactory(runner).Create("loader");
				}
				int steps = 0;
				// The countdown reaches zero only after both end callbacks run; the wait gives up
				// after 5000 ms.
				var done = new CountdownEvent(2);
				// first starts out non-null, so the later Assert.Null proves its callback ran and
				// passed null.
				Exception first = new Exception("not ended"), second = null;
				context.StartCoroutine(Steps(3, i => steps++), e => { first = e; done.Signal(); });
				context.StartCoroutine(Steps(1, i => { }, new InvalidOperationException("broken")), e => { second = e; done.Signal(); });

				Assert.True(done.Wait(5000));
				Assert.Equal(3, steps);
				Assert.Null(first);
				Assert.Equal("broken", second.Message);
			}
			finally
			{
				// The runner is disposed even when an assertion fails.
				runner.Dispose();
			}
		}

		[Fact]
		public void AUnityContextRunsItsCoroutineOnTheFrameLoopAndLeavesWhenDisposed()
		{
			var root = new GameObject("contexts");
			IConcurrencyContext context = new UnityConcurrencyContextFactory(root).Create("ui");
			int steps = 0;
			bool ended = false;
			Exception error = new Exception("not ended");
			context.StartCoroutine(Steps(2, i => steps++, new ArgumentException("bad asset")), e => { error = e; ended = true; });

			Assert.True(TestGame.RunUntil(() => ended));
			Assert.Equal(2, steps);
			Assert.IsType<ArgumentException>(error);

			// The component is not removed at once, so frames are run until it is gone.
			context.Dispose();
			TestGame.RunUntil(() => root.GetComponent<BridaFen.Concurrency.Unity.Internal.UnityConcurrencyContext>() == null);
			Assert.Null(root.GetComponent<BridaFen.Concurrency.Unity.Internal.UnityConcurrencyContext>());
		}
	}
}
