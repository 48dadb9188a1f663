/*
 * Maps a value of any type T to a UnityEngine Color.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails {
  public interface ColorsHelper {
    Color GetColor<T>(T colorParam);
  }
}
