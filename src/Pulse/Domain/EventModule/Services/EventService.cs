/*
 * Exposes event queries to the rest of the domain by passing each call straight to an injected
 * event repository and returning its result unchanged. No filtering, caching or state of its own
 * is added, so every rule about ordering, nulls and matching is the repository's.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.EventModule.Repositories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.EventModule.Services
{
    public class EventService : IEventService
    {
        private IEventRepository _eventRepository;

        public EventService(IEventRepository eventRepository)
        {
            // Rejecting null here means no member has to guard against a missing repository later.
            if(eventRepository == null) throw new ArgumentNullException("eventRepository == null");
            this._eventRepository = eventRepository;
        }

        public IEventStatus EventStatus
        {
            // Each read goes back to the repository, which fetches the status again from its data
            // service.
            get { return this._eventRepository.EventStatus; }
        }

        public List<IEventGroup> EventGroups
        {
            // The returned list is already sorted by group Order by the repository.
            get { return this._eventRepository.EventGroups; }
        }

        #region API

        public List<IEvent> GetLiveEventsOfType(string type)
        {
            // Matching is exact on the type string, and the list is empty rather than null when
            // nothing matches.
            return this._eventRepository.GetLiveEventsOfType(type);
        }

        public List<IEvent> LiveEventsForGroupOfType(IEventGroup eventGroup, string type)
        {
            return this._eventRepository.LiveEventsForGroupOfType(eventGroup, type);
        }

        public bool IsEventRegion(long regionId)
        {
            return _eventRepository.IsEventRegion(regionId);
        }

        #endregion


        public IEventReward GetActiveEventRewardByWorldId(long worldId)
        {
            return _eventRepository.GetActiveEventRewardByWorldId(worldId);
        }

        public IEventReward GetAnyActiveSpecialCampaignEventReward()
        {
            return _eventRepository.GetAnyActiveSpecialCampaignEventReward();
        }

        public int GetEnergyCost(long worldId, int originalEnergyCost)
        {
            // Any scaling by an active world reward, including the minimum of 1, is applied by the
            // repository.
            return _eventRepository.GetEnergyCost(worldId, originalEnergyCost);
        }

        public IEvent GetAnyActiveArenaEvent()
        {
            return _eventRepository.GetAnyActiveArenaEvent();
        }

        public IEvent GetActiveArenaEventByType(string eventType)
        {
            return _eventRepository.GetActiveArenaEventByType(eventType);
        }

        public IEvent GetLiveArenaEventByType(string eventType)
        {
            return _eventRepository.GetLiveArenaEventByType(eventType);
        }

        public bool IsGuildWarActive()
        {
            return _eventRepository.IsGuildWarActive();
        }
    }
}
