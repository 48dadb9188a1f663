/*
 * Badge view with SetMessageLK, a double countdown that carries a finish callback, and Reset.
 */
using System;

namespace BridaFen.Pulse.Presentation.Views.Event {
  
  public interface IEventArenaBadgeView {
    
    void SetMessageLK(string message);

    void SetTimeLeft(double timeLeft, Action timerFinishCallback);

    void Reset();
  }

}
