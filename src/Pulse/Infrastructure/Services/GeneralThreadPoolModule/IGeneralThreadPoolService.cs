/*
 * Runs background work; RunAndBackToMainThread pairs a background action with a follow-up action
 * on the main thread.
 */
using System;

namespace BridaFen.Pulse.Infrastructure.Services.GeneralThreadPoolModule {
  
  public interface IGeneralThreadPoolService {

    void Run(Action<Action> action);

    void RunAndBackToMainThread(Action action, Action mainThreadAction);
    
    void Reset();
  }

}
