/*
 * Holds the server list of events and answers questions over it: lookup by id, the live events,
 * the live event for a region, stage and region checks, a gamer-level enable flag, and searches by
 * type for any live or active event or the current main event.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IEventStatus : IDataModel, IServerDataModel
    {
        #region Data

        IEvent[] Events { get; set; }
        /// <summary>
        /// Takes an int id, while IEvent.Id is a long.
        /// </summary>
        IEvent GetEvent(int eventId);

        #endregion Data

        #region Variables
        List<IEvent> LiveEvents { get; }
        IEvent GetLiveEventForRegion(long regionId);
        bool IsEventStage(long stageId);
        bool IsEventRegionAvailable(long regionId);
        bool IsEventsEnabledForGamer { get; }

        #endregion Variables

        #region Methods

        /// <summary>
        /// includeDaily defaults to true, so daily events count unless a caller passes false;
        /// IsEventTypeAvailable and IsEventTypeAvailableForGamer share the same default.
        /// </summary>
        IEvent GetAnyLiveEventByType(string type, bool includeDaily = true);
        IEvent GetAnyActiveEventByType(string type);
        IEvent GetLiveEventByType(string eventType);
        bool IsEventTypeAvailable(string type, bool includeDaily = true);
        bool IsEventTypeAvailableForGamer(string type, bool includeDaily = true);
        IEvent GetCurrentMainEvent();
        #endregion Methods
    }
}
