/*
 * Turns on the first Count OnState components found under this object, inactive ones included, and
 * turns the rest off. Example: five states and Count = 2 leaves indices 0 and 1 on.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class CountIndicator : MonoBehaviour
  {
    private OnState[] _countStates;

    private OnState[] CountStates
    {
      get
      {
        return GetComponentsInChildren<OnState>(true);
      }
    }

    public int Count
    {
      set
      {
        // Re-queried on every set, so states added since the last set are included.
        _countStates = CountStates;

        for (int i = 0; i < _countStates.Length; i++)
        {
          _countStates[i].On = i < value;
        }
      }
    }
  }
}
