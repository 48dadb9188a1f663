/*
 * Offers only Run and Reset, with no main-thread variant like IGeneralThreadPoolService has.
 */
namespace BridaFen.Pulse.Infrastructure.Services.ServerThreadPoolModule {

  using System;

  public interface IServerThreadPoolService {

    void Run(Action<Action> action);
    
    void Reset();
  }
}
