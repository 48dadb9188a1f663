/*
 * Shows a chat message's send time as a localized "time ago" phrase that keeps itself current.
 * When the message model passes its checks, the millisecond timestamp is turned into a DateTime
 * and kept. Update then rebuilds the label from it every frame, so the wording moves from just now
 * to minutes, hours and so on without new model events. Clearing the stored time, on a zero
 * timestamp or a failed check, empties the label and stops the refresh.
 */
using System;
using BridaFen.Chat.App;
using BridaFen.Chat.Infrastructure;
using BridaFen.Chat.Presentation;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace AssemblyCSharp
{
    public class ChatMessageLocalizedTimestampView : BaseChatMessageView<Text>
    {
        [Inject]
        private ILocalizationService _localizationService;

        private DateTime? msgeDateTime;

        [SerializeField]
        private string yearsLocKey = "loc_time_years_ago";
        [SerializeField]
        private string monthsLocKey = "loc_time_months_ago";
        [SerializeField]
        private string daysLocKey = "loc_time_days_ago";
        [SerializeField]
        private string hoursLocKey = "loc_time_hours_ago";
        [SerializeField]
        private string minutesLocKey = "loc_time_minutes_ago";
        [SerializeField]
        private string lessThanMinuteLocKey = "loc_time_less_than_minute_ago";
        [SerializeField]
        private string justNowLocKey = "loc_time_just_now";

        protected override void Start()
        {
            // Injection comes before base.Start so that _localizationService is set before any
            // work the base start-up triggers.
            this.gameObject.Inject();
            base.Start();
        }

        protected override void OnAllChecked(ChatMessageModel model)
        {
        }

        protected override void OnModelChecked(ChatMessageModel model)
        {
            // A timestamp of zero means there is no time, so the label is left empty and an
            // earlier time is cleared so the per-frame update stops.
            if (model.TimeStamp == 0L)
            {
                _uiComponent.text = string.Empty;
                msgeDateTime = null;
                return;
            }

            msgeDateTime = DateTimeUtil.CreateDateTimeFromMillisecs(model.TimeStamp);
        }

        protected override void OnModelNotChecked(ChatMessageModel model)
        {
            _uiComponent.text = string.Empty;
            msgeDateTime = null;
        }

        private void Update()
        {
            if (msgeDateTime.HasValue)
            {
                _uiComponent.text = GetTimeElapsed(msgeDateTime.Value);
            }
        }

        /// <summary>
        /// Picks the largest unit that applies and rounds years and months up. 400 days gives
        /// 400/365 = 1 remainder 35, so 2 years. Exactly 365 days is not over 365 and falls to
        /// months: 365/30 = 12 remainder 5, so 13 months. 45 days gives 2 months, and 1 to 30 days
        /// are shown as whole days. Below one day the hour component is used, then the minute
        /// component, and under a minute more than 5 seconds reads as less than a minute.
        /// </summary>
        private string GetTimeElapsed(DateTime dateTime)
        {
            // The stored time is compared with UTC now, so it gives the right phrase only when it
            // is itself a UTC time.
            TimeSpan elapsed = DateTime.Now.ToUniversalTime() - dateTime;

            if (elapsed.Days > 365)
            {
                int years = elapsed.Days / 365;
                if (elapsed.Days % 365 != 0)
                {
                    years++;
                }
                return _localizationService.GetStringForKey(yearsLocKey, years);
            }

            if (elapsed.Days > 30)
            {
                int months = elapsed.Days / 30;
                if (elapsed.Days % 30 != 0)
                {
                    months++;
                }
                return _localizationService.GetStringForKey(monthsLocKey, months);
            }

            if (elapsed.Days > 0)
            {
                return _localizationService.GetStringForKey(daysLocKey, elapsed.Days);
            }

            if (elapsed.Hours > 0)
            {
                return _localizationService.GetStringForKey(hoursLocKey, elapsed.Hours);
            }

            if (elapsed.Minutes > 0)
            {
                return _localizationService.GetStringForKey(minutesLocKey, elapsed.Minutes);
            }

            if (elapsed.Seconds > 5)
            {
                return _localizationService.GetStringForKey(lessThanMinuteLocKey);
            }

            // Five seconds or less reads as just now, and so does a stored time in the future,
            // since every component of a negative span is zero or below.
            if (elapsed.Seconds <= 5)
            {
                return _localizationService.GetStringForKey(justNowLocKey);
            }

            return string.Empty;
        }
    }
}
