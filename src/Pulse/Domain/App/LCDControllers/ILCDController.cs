/*
 * Declares an account, token and analytics controller with lifecycle hooks, coroutine-based token
 * refresh, and callback-based linking, loading and invitation calls that report LCDError on
 * failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LCD;
using LCD.Bank;

namespace BridaFen.Pulse.Domain.App.LCDControllers
{
    public interface ILCDController
    {
        /// <summary>
        /// These are settable delegate properties, so assigning one replaces any earlier handler
        /// rather than adding to it.
        /// </summary>
        Action<string> OnTokenUpdated { get; set; }
        Action<string> OnError { get; set; }
        bool IsInitialized { get; set; }
        void Initialize();
        void OnApplicationStart();
        void OnApplicationPause(bool pauseStatus);
        IEnumerator RefreshTokenCoroutine(Action onComplete);
        void LinkAccount(Action<bool> onComplete, Action<LCDError> onError);
        void LoadAccount(Action<bool> onComplete, Action<LCDError> onError);
        void OpenInvitationUI(Action onComplete, Action<LCDError> onError);
        void AccumulateAnalyticsEvent(string eventCategory, string eventId, IDictionary<string, string> data);
        void SendAnalyticsEvent(string category, string eventId, object payload);
    }
}
