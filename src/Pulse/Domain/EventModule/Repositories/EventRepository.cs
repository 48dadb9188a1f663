/*
 * Answers event queries by reading live server state and master tables through one data model
 * service, which is injected at construction. Event status is fetched from server data each time
 * EventStatus is read. Groups, regions and rewards come from master data. Several methods build on
 * one another: LiveEventsForGroupOfType filters the result of GetLiveEventsOfType, GetEnergyCost
 * uses GetActiveEventRewardByWorldId, and IsGuildWarActive uses GetActiveArenaEventByType. Apart
 * from the service reference, nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.EventModule.Constants;

namespace BridaFen.Pulse.Domain.EventModule.Repositories
{
    public class EventRepository : IEventRepository
    {
        private IDataModelService _dataModelService;

        public EventRepository(IDataModelService dataModelService)
        {
            // Failing here surfaces a missing service at construction rather than as a
            // NullReferenceException on the first query.
            if(dataModelService == null) throw new ArgumentNullException("dataModelService == null");
            this._dataModelService = dataModelService;
        }

        public IEventStatus EventStatus
        {
            get
            {
                // No caching, so every read goes back to the service; GetActiveArenaEventByType
                // reads it twice in one call.
                return this._dataModelService.GetServerDataModel<IEventStatus>();
            }
        }

        public List<IEventGroup> EventGroups
        {
            get
            {
                List<IEventGroup> eventGroups = _dataModelService.GetListMasterDataModel<IEventGroup>();
                // Sorts by ascending Order in place on the list the service returned. List.Sort is
                // not stable, so groups with equal Order may come back in any relative order.
                eventGroups.Sort((IEventGroup a, IEventGroup b) => {
                    return a.Order.CompareTo(b.Order);
                });
                return eventGroups;
            }
        }

        public List<IEvent> GetLiveEventsOfType(string type)
        {
            var result = new List<IEvent>();
            // Only LiveEvents are searched, and the type must match exactly (ordinal,
            // case-sensitive). The result keeps live-list order and is empty when nothing matches.
            var liveEvents = EventStatus.LiveEvents;
            for (var i = 0; i < liveEvents.Count; i++)
            {
                var liveEvent = liveEvents[i];
                if (liveEvent.Type == type)
                {
                    result.Add(liveEvent);
                }
            }
            return result;
        }

        public List<IEvent> LiveEventsForGroupOfType(IEventGroup eventGroup, string type)
        {
            List<IEvent> eventsOfType = this.GetLiveEventsOfType(type);
            List<IEvent> eventsForGroupType = new List<IEvent>();
            foreach(var item in eventsOfType)
            {
                // Keeps events whose detail points at this group's Id, then sorts them by
                // ascending OrderInGroup.
                if(item.EventDetail.EventGroupId == eventGroup.Id)
                {
                    eventsForGroupType.Add (item);
                }
            }

            eventsForGroupType.Sort ((IEvent a, IEvent b) => {
                return a.EventDetail.OrderInGroup.CompareTo (b.EventDetail.OrderInGroup);
            });

            return eventsForGroupType;
        }

        public bool IsEventRegion(long regionId)
        {
            IRegion region = _dataModelService.GetMasterDataModelEntryById<IRegion>(regionId);
            // A region missing from master data counts as an event region; otherwise only world
            // ids above 1 do, e.g. WorldId 1 gives false and WorldId 2 gives true.
            if (region == null) return true;
            return region.WorldId > 1;
        }

        public IEventReward GetActiveEventRewardByWorldId(long worldId)
        {
            // Returns the first match in dictionary enumeration order, so if several active
            // rewards share a world, the code does not fix which one wins; null when none match.
            foreach (KeyValuePair<long, IEventReward> e in _dataModelService.GetDictionaryMasterDataModel<IEventReward>())
            {
                IEventReward eventReward = e.Value;
                if (eventReward.WorldId == worldId && eventReward.IsActive)
                {
                    return eventReward;
                }
            }

            return null;
        }

        public IEventReward GetAnyActiveSpecialCampaignEventReward()
        {

            // WorldId 1のイベントはNG
            foreach (KeyValuePair<long, IEventReward> e in _dataModelService.GetDictionaryMasterDataModel<IEventReward>())
            {
                IEventReward eventReward = e.Value;
                // Like the world lookup, this takes the first active reward in enumeration order,
                // here any whose WorldId is not 1.
                if (eventReward.WorldId != 1 && eventReward.IsActive)
                {
                    return eventReward;
                }
            }

            return null;
        }

        public int GetEnergyCost(long worldId, int originalEnergyCost)
        {
            IEventReward eventReward = GetActiveEventRewardByWorldId(worldId);
            // With no active reward, or a multiplier of zero or less, the cost is unchanged.
            // Otherwise the cost is scaled, floored and raised to at least 1: 10 × 0.5 gives 5,
            // and 3 × 0.2 = 0.6 floors to 0 and becomes 1.
            if (eventReward == null || eventReward.EnergyMult <= 0) return originalEnergyCost;
            return (int)Math.Max(1, Math.Floor(originalEnergyCost * eventReward.EnergyMult));
        }

        public IEvent GetAnyActiveArenaEvent()
        {
            // Scans every event, not only live ones, in array order and returns the first active
            // one whose type is in ValidArenaEvents; null if the array is null or nothing matches.
            IEvent[] @events = EventStatus.Events;
            if(@events != null)
            {
                for (int i = 0; i < @events.Length; i += 1)
                {
                    if(GamerConstants.ValidArenaEvents.Contains(@events[i].Type) && @events[i].IsActive)
                    {
                        return @events[i];
                    }
                }
            }
            return null;
        }

        public IEvent GetActiveArenaEventByType(string eventType)
        {
            IEvent @event = EventStatus.GetAnyActiveEventByType(eventType);
            if(@event != null)
            {
                // An active event still in the PREPARE state is reported as no active event.
                if(@event.EventState == GamerConstants.EventState.PREPARE)
                {
                    return null;
                }
                // This return value comes from a second EventStatus read, not from the event
                // checked above.
                return EventStatus.GetAnyActiveEventByType(eventType);
            }
            return null;
        }

        public IEvent GetLiveArenaEventByType(string eventType)
        {
            return EventStatus.GetLiveEventByType(eventType);
        }

        public bool IsGuildWarActive()
        {
            // True only when an active "GW" event exists and is past PREPARE.
            IEvent activeArenaEvent = GetActiveArenaEventByType("GW");
            return activeArenaEvent != null;
        }
    }
}
