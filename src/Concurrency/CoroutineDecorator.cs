using System;
using System.Collections;

namespace BridaFen.Concurrency
{
	/// <summary>
	/// Runs a coroutine with callbacks around each of its steps and one at its end, which gets
	/// the exception that ended it, or null. With no end callback, such an exception is thrown on.
	/// </summary>
	public class CoroutineDecorator : IEnumerator
	{
		private readonly IEnumerator coroutine;
		private readonly Action<Exception, CoroutineDecorator> onComplete;
		private readonly Action<IEnumerator, CoroutineDecorator> onBeforeStep;
		private readonly Action<IEnumerator, CoroutineDecorator> onAfterStep;
		private bool done;

		public CoroutineDecorator(IEnumerator coroutine, Action<Exception, CoroutineDecorator> onComplete = null,
			Action<IEnumerator, CoroutineDecorator> onBeforeStep = null, Action<IEnumerator, CoroutineDecorator> onAfterStep = null)
		{
			this.coroutine = coroutine;
			this.onComplete = onComplete;
			this.onBeforeStep = onBeforeStep;
			this.onAfterStep = onAfterStep;
		}

		public object Current
		{
			get { return coroutine.Current; }
		}

		public bool MoveNext()
		{
			if (done)
			{
				return false;
			}
			if (onBeforeStep != null)
			{
				onBeforeStep(coroutine, this);
			}
			bool hasNext = false;
			Exception error = null;
			try
			{
				hasNext = coroutine.MoveNext();
			}
			catch (Exception e)
			{
				if (onComplete == null)
				{
					throw;
				}
				error = e;
			}
			if (onAfterStep != null)
			{
				onAfterStep(coroutine, this);
			}
			if (!hasNext)
			{
				done = true;
				if (onComplete != null)
				{
					onComplete(error, this);
				}
			}
			return hasNext;
		}

		public void Reset()
		{
			coroutine.Reset();
			done = false;
		}
	}
}
