/*
 * Badge controllers receive an event and a view in Setup, then push the remaining time and a
 * message localization key to the view. Subclasses choose the key. The view gets OnTimerFinish as
 * its timer callback, and OnTimerFinish relays to the public OnTimerFinished delegate.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.Event;

namespace BridaFen.Pulse.App.Controllers.Event
{
    public abstract class ArenaEventBadgeBaseController
    {
        public delegate void TimerFinished();

        /// <summary>
        /// Starts as an empty lambda so the delegate is non-null until someone assigns null.
        /// </summary>
        public TimerFinished OnTimerFinished = () => { };

        private IEventArenaBadgeView badgeViewHandler;

        protected IEvent activeEvent;

        protected virtual double GetTimeLeft()
        {
            // The pre-start state is checked before the live state, so an event flagged as both
            // reports its pre-start time. An event that is neither reports 0.
            if (activeEvent.IsPreStarted)
            {
                return activeEvent.PreStartRemainingTime;
            }

            if (activeEvent.IsLive)
            {
                return activeEvent.TimeRemaining;
            }

            return 0;
        }

        protected abstract string GetMessageLK();

        public void Setup(IEvent activeEvent, IEventArenaBadgeView viewHandler)
        {
            this.activeEvent = activeEvent;
            this.badgeViewHandler = viewHandler;

            // When either argument is null, the values are stored but the view is not touched.
            if (this.activeEvent != null && this.badgeViewHandler != null)
            {
                SetView();
            }
        }

        protected virtual void SetView()
        {
            badgeViewHandler.SetTimeLeft(GetTimeLeft(), OnTimerFinish);
            badgeViewHandler.SetMessageLK(GetMessageLK());
        }

        private void OnTimerFinish()
        {
            if (OnTimerFinished != null)
            {
                OnTimerFinished();
            }
        }
    }

    public class GuildWarArenaEventBadgeController : ArenaEventBadgeBaseController
    {
        private const string MSG_PRE_STARTED_EVENT_LOC_KEY = "guild_war_badge_mgs_pre_started_event";
        private const string MSG_STARTED_EVENT_LOC_KEY = "guild_war_badge_mgs_started_event";

        protected override string GetMessageLK()
        {
            // Follows the same order as GetTimeLeft. An event that is neither pre-started nor live
            // gets a null key.
            if (activeEvent.IsPreStarted)
            {
                return MSG_PRE_STARTED_EVENT_LOC_KEY;
            }

            if (activeEvent.IsLive)
            {
                return MSG_STARTED_EVENT_LOC_KEY;
            }

            return null;
        }
    }
}
