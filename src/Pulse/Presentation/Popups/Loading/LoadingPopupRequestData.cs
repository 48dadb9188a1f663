/*
 * A request for a loading popup: a delay, the text to show and the back-button action. Only delay
 * stays writable after construction.
 */
using System;

namespace BridaFen.Pulse.Presentation.Popups.Loading
{
    public class LoadingPopupRequestData
    {
        public LoadingPopupRequestData(float delay, string loadingText, Action onBackButtonAction)
        {
            this.delay = delay;
            LoadingText = loadingText;
            OnBackButtonAction = onBackButtonAction;
        }
        public string LoadingText { get; private set; }
        public float delay;

        public Action OnBackButtonAction { get; private set; }
    }
}
