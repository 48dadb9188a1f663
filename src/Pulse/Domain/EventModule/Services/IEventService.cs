using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;


namespace BridaFen.Pulse.Domain.EventModule.Services {
    /// <summary>
    /// Reads live and active events, event rewards and energy costs for the game's timed events.
    /// </summary>
    public interface IEventService {
        IEventStatus EventStatus { get; }

        List<IEventGroup> EventGroups { get; }

        /// <summary>
        /// Event type is matched as a string, so callers must pass the same spelling the server
        /// sends.
        /// </summary>
        List<IEvent> GetLiveEventsOfType(string type);

        /// <summary>
        /// A collection of <see cref="IEvent"/> objects available on the specified <see cref="IEventGroup"/>.
        /// </summary>
        List<IEvent> LiveEventsForGroupOfType(IEventGroup eventGroup, string type);
        
        bool IsEventRegion(long regionId);
        IEventReward GetActiveEventRewardByWorldId(long worldId);

        /// <summary>
        /// Returns any event that has specialcampaigns enabled
        /// </summary>
        IEventReward GetAnyActiveSpecialCampaignEventReward();

        /// <summary>
        /// Takes the stage's normal energy cost and returns the cost to charge inside the given
        /// world.
        /// </summary>
        int GetEnergyCost(long worldId, int originalEnergyCost);
        
        IEvent GetAnyActiveArenaEvent();

        IEvent GetActiveArenaEventByType(string eventType);

        IEvent GetLiveArenaEventByType(string eventType);

        /// <summary>
        /// Guild war state is reported by this service rather than read from the guild.
        /// </summary>
        bool IsGuildWarActive();
    }
}
