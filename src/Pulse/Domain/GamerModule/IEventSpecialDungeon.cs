/*
 * Special dungeon contents of an event: its event and world ids and a list of regions. EventId is
 * an int here while IEvent.Id is a long.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    // ReSharper disable once IdentifierTypo
    public interface IEventSpecialDungeon : IDataModel, IServerDataModel
    {
        int EventId { get; set; }
        long WorldId { get; set; }

        List<IRegion> Regions { get; }
    }
}
