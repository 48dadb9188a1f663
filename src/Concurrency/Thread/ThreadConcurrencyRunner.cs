/*
 * Runs one background thread, started in the constructor, that repeatedly ticks every registered
 * context while holding a lock supplied by the caller. Registration and unregistration take the
 * same lock, so they wait between passes. Dispose sets a cancel flag; the thread then disposes the
 * remaining contexts and exits, and Dispose waits for that.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace BridaFen.Concurrency.Thread
{
	public class ThreadConcurrencyRunner : IDisposable
	{
		private readonly object _locker;
		private readonly LinkedList<Internal.ThreadConcurrencyContext> _contexes = new LinkedList<Internal.ThreadConcurrencyContext>();
		private readonly System.Threading.Thread _thread;


		private bool _cancel;


		public ThreadConcurrencyRunner(object locker)
		{
			_locker = locker;
			_thread = new System.Threading.Thread(Tick);
			_thread.Start();
		}


		public void RegisterContext(Internal.ThreadConcurrencyContext context)
		{
			lock( _locker ) {
				_contexes.AddLast(context);
			}
		}


		public void UnregisterContext(Internal.ThreadConcurrencyContext context)
		{
			lock( _locker ) {
				_contexes.Remove(context);
			}
		}


		private void Tick()
		{
			while( true ) {
				lock( _locker ) {
					if( _cancel ) {
						// A copy is iterated because disposing a context can unregister it, which
						// would change _contexes during the loop.
						var tmpList = new List<Internal.ThreadConcurrencyContext>(_contexes);
						foreach( var ctx in tmpList ) {
							ctx.Dispose();
						}
						break;
					}

					foreach( var ctx in _contexes ) {
						ctx.Tick();
					}
				}
			}
		}


		public void Dispose()
		{
			_cancel = true;
			_thread.Join();
		}

	}

}
