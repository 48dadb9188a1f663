/*
 * Holds a special dungeon event's JSON-mapped event and world ids, and derives its regions from
 * master region data on each read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace BridaFen.Pulse.Domain.GamerModule
{
#pragma warning disable 0649

    public class EventSpecialDungeon : Models.ServerDataModel, IEventSpecialDungeon
    {
        public EventSpecialDungeon()
        {
        }

        [JsonProperty("eventId")]
        public Int32 EventId
        {
            get; set;
        }

        [JsonProperty("worldId")]
        public long WorldId
        {
            get; set;
        }

        public List<Models.IRegion> Regions
        {
            get
            {
                var dictRegions = DataModelService.GetDictionaryMasterDataModel<Models.IRegion>();
                // Keeps only regions whose WorldId equals this event's WorldId; with no match the
                // property returns an empty list rather than null.
                var limitedRegions = dictRegions.Where(x => x.Value.WorldId == WorldId).ToDictionary(x => x.Key, x => x.Value);
                return limitedRegions.Values.ToList();
            }
        }
    }
}
