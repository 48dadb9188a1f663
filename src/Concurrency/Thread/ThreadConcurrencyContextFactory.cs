/*
 * Creates thread-ticked contexts: each new context is registered with the shared runner, and its
 * Disposed event unregisters it so the runner stops ticking it.
 */
using BridaFen.Concurrency.Thread.Internal;


namespace BridaFen.Concurrency.Thread
{
	public class ThreadConcurrencyContextFactory : IConcurrencyContextFactory
	{
		private readonly ThreadConcurrencyRunner _runner;


		public ThreadConcurrencyContextFactory(ThreadConcurrencyRunner runner)
		{
			_runner = runner;
		}


		public IConcurrencyContext Create(string name)
		{
			var context = new ThreadConcurrencyContext(name);
			_runner.RegisterContext(context);
			context.Disposed += () =>
			{
				_runner.UnregisterContext(context);
			};
			return context;
		}
	}

}
