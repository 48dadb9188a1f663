/*
 * A thread pool with the given concurrency whose network-unavailable notification does nothing.
 */
using BridaFen.EvreRix;

namespace BridaFen.Pulse.Domain.Network.Services
{
	public class PulseThreadPoolManager : ThreadPoolManager
	{
		public PulseThreadPoolManager(int concurrency) : base(concurrency){}
		
		public override void NetworkNotAvailable ()
		{
		}
	}
}
