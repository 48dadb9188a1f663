namespace BridaFen.ThreadExecutionModule {
	
	using System;
	
	/// <summary>
	/// Used by background work to hand an action back to the main thread.
	/// </summary>
	public interface IThreadExecutionService {
		
		/// <summary>
		/// Schedules an action to be executed on the main thread.
		/// </summary>
		/// <param name="function">The action to be executed.</param>
		void ExecuteOnMainThread(Action function);
	}
}
