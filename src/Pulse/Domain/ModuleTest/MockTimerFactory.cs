using BridaFen.TimeModule;

namespace BridaFen.Pulse.Domain.ModuleTest
{
    /// <summary>
    /// Mock Time Service for unit testing purposes, this currently does nothing
    /// just returns a functional timer instance. It can't Start or Pause yet.
    /// </summary>
    public class MockTimerFactory : ITimerFactory
    {
        public MockTimerFactory()
        {
            
        }

        /// <summary>
        /// Each call returns a new Timer, so no timer state is shared between callers.
        /// </summary>
        public ITimer Create()
        {
            Timer timer = new Timer();
            return timer;
        }
    }
}
