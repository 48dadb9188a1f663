/*
 * Loading presentations, with None as value 0; IPopupRepository.Push defaults to
 * TimeBasedSpinnerOverlay.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.LoadingModule
{
    public enum LoadingType
    {
        None,
        FullScreen,
        SpinnerOverlay,
        TimeBasedSpinnerOverlay,
        BlockInput,
        SimpleSpinner,
        BlackScreen,
        LoginScreen,
        SameScreen
    }
}
