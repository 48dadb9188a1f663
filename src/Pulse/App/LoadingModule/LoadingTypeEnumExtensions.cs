/*
 * Maps each loading type to the type used for its popup. Every entry maps to itself except
 * TimeBasedSpinnerOverlay, which uses SpinnerOverlay.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.LoadingModule
{
    public static class LoadingTypeEnumExtensions
    {
        private static Dictionary<LoadingType, LoadingType> loadingPopupTypes = new Dictionary<LoadingType, LoadingType>(){
            {LoadingType.None, LoadingType.None},
            {LoadingType.FullScreen, LoadingType.FullScreen},
            {LoadingType.SpinnerOverlay, LoadingType.SpinnerOverlay},
            {LoadingType.TimeBasedSpinnerOverlay, LoadingType.SpinnerOverlay},
            {LoadingType.BlockInput, LoadingType.BlockInput},
            {LoadingType.SimpleSpinner, LoadingType.SimpleSpinner},
            {LoadingType.BlackScreen, LoadingType.BlackScreen},
            {LoadingType.LoginScreen, LoadingType.LoginScreen},
            {LoadingType.SameScreen, LoadingType.SameScreen}
        };

        public static LoadingType GetPopupType(this LoadingType thisLoadingType)
        {
            // Example: TimeBasedSpinnerOverlay.GetPopupType() returns SpinnerOverlay. A value
            // missing from the table throws KeyNotFoundException.
            return loadingPopupTypes[thisLoadingType];
        }
    }
}
