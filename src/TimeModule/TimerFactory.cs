namespace BridaFen.TimeModule {
    /// <summary>
    /// Timer factory is used in order to generate the timers and register them 
    /// to the time machine in order to be ticked.
    /// </summary>
    public class TimerFactory:ITimerFactory
    {
        readonly ITimeMachine _timeMachine;
        public TimerFactory(ITimeMachine timeMachine) {
            _timeMachine = timeMachine;
        }
        #region ITimerFactory implementation
        /// <summary>
        /// Every timer is registered before it is returned; the caller must keep the reference,
        /// since the machine holds it weakly.
        /// </summary>
        public ITimer Create() {
            var result = new Timer();
            _timeMachine.Register(result);
            return result;
        }
        #endregion
    }
}
