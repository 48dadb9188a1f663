/*
 * Hands each function to the injected repository's queue; with ThreadExecutionRepository, a timer
 * tick dequeues and runs one queued function per tick.
 */
using System;
using BridaFen.Pulse.Domain.ThreadExecutionModule.Repositories;
using BridaFen.ThreadExecutionModule;

namespace BridaFen.Pulse.Domain.ThreadExecutionModule.Services
{
    public class ThreadExecutionService : IThreadExecutionService
	{
		private IThreadExecutionRepository _threadExecutionRepository;

		public ThreadExecutionService(IThreadExecutionRepository threadExecutionRepository)
		{
			_threadExecutionRepository = threadExecutionRepository;
		}

		public void ExecuteOnMainThread(Action function)
		{
			_threadExecutionRepository.ExecuteOnMainThread(function);
		}
	}
}
