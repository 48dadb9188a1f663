/*
 * Integer second counter whose Action<int> subscribers are added and removed through matching
 * methods.
 */
using System;

namespace BridaFen.Robocon.App.Common.Clock {
  
  public interface IClock {
    int CurrentSeconds { get; }

    void SubscribeToSeconds(Action<int> action);

    void UnsubscribeToSeconds(Action<int> action);
  }

}
