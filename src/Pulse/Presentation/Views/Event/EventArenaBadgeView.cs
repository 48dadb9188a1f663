/*
 * Shows a localized message and a countdown, and forwards the timer's finish to a caller-supplied
 * callback. SetTimeLeft subscribes to the timer at most once and stores the latest callback.
 * Reset, which also runs on disable, unsubscribes and drops the callback, so a disabled badge does
 * not call back.
 */
using System;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Supernova.Client;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Event
{
    public class EventArenaBadgeView : MonoBehaviour, IEventArenaBadgeView
    {
        [Inject]
        protected ILocalizationService _localizationService;

        [SerializeField]
        private TimerController timeLeftTextView;

        [SerializeField]
        private Text messageText;

        private Action timerFinishCallback;
        /// <summary>
        /// Keeps repeated SetTimeLeft calls from adding the same handler more than once.
        /// </summary>
        bool listenerAdded = false;

        private void OnDisable()
        {
            Reset();
        }

        public void SetMessageLK(string messageLK)
        {
            // A null or empty key hides the text instead of showing a lookup result.
            if (messageText != null && !string.IsNullOrEmpty(messageLK))
            {
                messageText.enabled = true;
                messageText.text = _localizationService.GetStringForKey(messageLK);
            }
            else if (messageText != null)
            {
                messageText.enabled = false;
            }
        }

        public void SetTimeLeft(double timeLeft, Action timerFinishCallback)
        {
            // A time of zero or less is ignored, leaving the earlier timer and callback in place.
            if (timeLeftTextView != null && timeLeft > 0)
            {
                // A newer callback replaces the one from an earlier call.
                this.timerFinishCallback = timerFinishCallback;
                if (!listenerAdded)
                {
                    timeLeftTextView.TimerFinished += OnTimerFinished;
                    listenerAdded = true;
                }
                timeLeftTextView.StartTimer(timeLeft);
            }
        }

        private void OnTimerFinished()
        {
            if (timerFinishCallback != null)
            {
                timerFinishCallback();
            }
        }

        public void Reset()
        {
            // The subscription flag guards the unsubscribe, so Reset is harmless when the timer
            // was never started.
            if (listenerAdded)
            {
                timeLeftTextView.TimerFinished -= OnTimerFinished;
                listenerAdded = false;
            }
            timerFinishCallback = null;
        }
    }
}
