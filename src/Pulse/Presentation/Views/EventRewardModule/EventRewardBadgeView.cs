/*
 * Shows an event reward's value, icon and remaining time. Setup takes either a PvE reward or a PvP
 * season and calls back with this badge when the countdown ends. The handler subscription is
 * tracked by listenerAdded. It is removed when the timer fires or when the badge is disabled, and
 * added again by the next Setup.
 */
using System;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Supernova.Client;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.EventRewardModule
{
    public class EventRewardBadgeView : MonoBehaviour
    {
        public NumberTextController eventRewardValue;
        public TimerController timeLeftTextView;
        public PveEventRewardSpriteView pveEventRewardIcon;
        public PvpEventRewardSpriteView pvpEventRewardIcon;

        private Action<EventRewardBadgeView> timerFinishCallback;
        bool listenerAdded = false;

        private void OnDisable()
        {
            // Unsubscribes first, because Reset only clears the callback and would leave the
            // handler attached.
            if (listenerAdded)
            {
                timeLeftTextView.TimerFinished -= OnPveEventRewardFinish;
                listenerAdded = false;
            }
            Reset();
        }

        public void Setup(IEventReward eventReward, Action<EventRewardBadgeView> timerFinishCallback = null)
        {
            if (pveEventRewardIcon != null)
            {
                // Only the PvE icon is set here; the PvP icon is left as it was.
                pveEventRewardIcon.SetPvpEventRewardSprite(eventReward.PveEventRewardType);
            }

            RewardValue = eventReward.Value;
            // Seconds from now until the end, cut to an int: EndAt 5000 with server time 4000
            // gives 1000.
            TimeLeft = (int)(eventReward.EndAt - ServerTime.CurrentServerUnixTime);
            // The callback is stored after the timer has started.
            this.timerFinishCallback = timerFinishCallback;
        }
        
        public void Setup(IPvpSeason pvpSeason, Action<EventRewardBadgeView> timerFinishCallback = null)
        {
            if (pvpEventRewardIcon != null)
            {
                pvpEventRewardIcon.SetPvpEventRewardSprite(pvpSeason.EventRewardIcon);
            }

            RewardValue = pvpSeason.EventRewardValue;
            TimeLeft = (int)(pvpSeason.EndAt - ServerTime.CurrentServerUnixTime);
            this.timerFinishCallback = timerFinishCallback;
        }

        /// <summary>
        /// Clears only the callback; a started timer keeps running and the handler stays
        /// subscribed.
        /// </summary>
        public void Reset()
        {
            timerFinishCallback = null;
        }

        private double RewardValue
        {
            set
            {
                if (eventRewardValue != null)
                {
                    eventRewardValue.DoubleValue = value;
                }
            }
        }

        private int TimeLeft
        {
            set
            {
                if (timeLeftTextView != null)
                {
                    // Restarts the countdown on every Setup, but subscribes the handler at most
                    // once.
                    timeLeftTextView.StartTimer(value);
                    if (!listenerAdded)
                    {
                        timeLeftTextView.TimerFinished += OnPveEventRewardFinish;
                        listenerAdded = true;
                    }
                }
            }
        }
        
        private void OnPveEventRewardFinish()
        {
            // Unsubscribes itself so each subscription fires the callback once; the next Setup
            // subscribes again.
            timeLeftTextView.TimerFinished -= OnPveEventRewardFinish;
            listenerAdded = false;
            if (timerFinishCallback != null)
            {
                timerFinishCallback(this);
            }
        }
    }
}
