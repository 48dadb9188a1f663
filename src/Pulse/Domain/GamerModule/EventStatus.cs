using System.Collections.Generic;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
#pragma warning disable 0649

    public class EventStatus : Models.ServerDataModel, IEventStatus
    {
        public EventStatus()
        {
        }

        public IEvent[] Events
        {
            get; set;
        }

        /// <summary>
        /// Json.NET fills the concrete Event array through this member and it is exposed as IEvent;
        /// reading it while Events is null depends on CastToArray's null handling.
        /// </summary>
        [JsonProperty("events")]
        protected Event[] events
        {
            get { return Events.CastToArray<Event, IEvent>(); }
            set { Events = value.CastToArray<IEvent, Event>(); }
        }

        /// <summary>
        /// Returns all events available according to time (and daily event availability).
        /// This provides basis for event gatekeeper implementation.
        /// </summary>
        public List<IEvent> LiveEvents
        {
            get
            {
                var liveEvents = new List<IEvent>();

                foreach (var e in Events)
                {
                    // Daily events count only through IsDailyLive, so a daily event that is live
                    // but not daily-live is excluded.
                    if ((!e.IsDaily && e.IsLive) || e.IsDailyLive)
                    {
                        liveEvents.Add(e);
                    }
                }

                return liveEvents;
            }
        }

        public override void PropagateDependencies()
        {
            base.PropagateDependencies();

            // Each event copies this model's dependencies so it can resolve its contents; Events
            // must already be set or this loop throws.
            foreach (var ev in Events)
            {
                ev.CloneDependencies(this);
            }
        }

        public IEvent GetEvent(int eventId)
        {
            if (Events != null)
            {
                foreach (var ev in Events)
                {
                    if (ev.Id == eventId)
                    {
                        return ev;
                    }
                }
            }

            return null;
        }

        #region Events API support to ease support of Special Dungeon (and future events)

        /// <summary>
        /// Returns live event which available for given regionId or null otherwise.
        /// A region is available only for SpecialDungeon event so far.
        /// </summary>
        public IEvent GetLiveEventForRegion(long regionId)
        {
            if (Events != null)
            {
                foreach (var ev in Events)
                {
                    // Only live special dungeon events are searched, and the first one whose world
                    // holds the region wins.
                    if (ev.Type == IEventConstants.EventTypeSpecialDungeon && ev.IsLive)
                    {
                        var eventSD = ev.GetContents<EventSpecialDungeon>();
                        if (eventSD.Regions.Find(r => r.Id == regionId) != null)
                        {
                            return ev;
                        }
                    }
                }
            }

            return null;
        }

        public bool IsEventStage(long stageId)
        {
            if (Events != null)
            {
                foreach (var ev in Events)
                {
                    // Unlike the region lookup, this does not require the event to be live, so a
                    // stage in any listed special dungeon counts.
                    if (ev.Type == IEventConstants.EventTypeSpecialDungeon)
                    {
                        var eventSD = ev.GetContents<EventSpecialDungeon>();
                        // The stage is looked up inside the loop, once per special dungeon event;
                        // a missing stage entry would fail at RegionId.
                        var stage = DataModelService.GetMasterDataModelEntryById<Models.IStage>(stageId);
                        var regionId = stage.RegionId;
                        if (eventSD.Regions.Find(r => r.Id == regionId) != null)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if special event region with given regionId can be provided on server side.
        /// To be aligned with game options and TW unlocking: to unlock event region for gamers, check event combined live schedule coverage.
        /// </summary>
        public bool IsEventRegionAvailable(long regionId)
        {
            return GetLiveEventForRegion(regionId) != null;
        }

        /// <summary>
        /// Constant true, so the gamer check below reduces to the type check alone.
        /// </summary>
        public bool IsEventsEnabledForGamer
        {
            // Always return true, as server return a specific flag that indicate if the event are enable for the user.
            get { return true; }
        }

        public IEvent GetAnyLiveEventByType(string type, bool includeDaily = true)
        {
            if (Events != null)
            {
                for (int i = 0; i < Events.Length; ++i)
                {
                    var ev = Events[i];

                    // Returns the first live match in array order; with includeDaily false, daily
                    // events are skipped rather than ending the search.
                    if (ev.Type == type && ev.IsLive)
                    {
                        if (!includeDaily && ev.IsDaily)
                        {
                            continue;
                        }

                        return ev;
                    }
                }
            }

            return null;
        }

        public IEvent GetAnyActiveEventByType(string type)
        {
            if (Events != null)
            {
                for (int i = 0; i < Events.Length; ++i)
                {
                    var ev = Events[i];

                    // Uses IsActive rather than IsLive, so the result can differ from the live
                    // lookups for the same type.
                    if (ev.Type == type && ev.IsActive)
                    {
                        return ev;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same result as GetAnyLiveEventByType with daily events included.
        /// </summary>
        public IEvent GetLiveEventByType(string eventType)
        {
            if (Events != null)
            {
                IEvent e = null;
                for (int i = 0; i < Events.Length; i++)
                {
                    e = Events[i];
                    if (e.Type == eventType && e.IsLive)
                    {
                        return e;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Checks if event type is available (including any phase - entry, challenge, exchange).
        /// </summary>
        public bool IsEventTypeAvailable(string type, bool includeDaily = true)
        {
            return GetAnyLiveEventByType(type, includeDaily) != null;
        }

        /// <summary>
        /// Checks if event should be provided on client (considering event availability flags for exact gamer).
        /// </summary>
        /// <returns><c>true</c> if this instance is event type available for gamer the specified type; otherwise, <c>false</c>.</returns>
        public bool IsEventTypeAvailableForGamer(string type, bool includeDaily = true)
        {
            if (IsEventsEnabledForGamer)
            {
                return IsEventTypeAvailable(type, includeDaily);
            }

            return false;
        }

        public IEvent GetCurrentMainEvent()
        {
            // No null check on Events here, unlike the lookups above; the first live event flagged
            // to show progress is treated as the main one.
            foreach (var ev in Events)
            {
                if (ev.IsLive && ev.ShouldShowEventProgress)
                {
                    return ev;
                }
            }

            return null;
        }

        #endregion
    }
}
