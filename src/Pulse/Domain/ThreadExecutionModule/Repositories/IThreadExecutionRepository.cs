using System;

namespace BridaFen.Pulse.Domain.ThreadExecutionModule.Repositories
{
	public interface IThreadExecutionRepository
	{
		/// <summary>
		/// Queues the action to run on the main thread; callable from any thread.
		/// </summary>
		void ExecuteOnMainThread(Action function);
	}
}
