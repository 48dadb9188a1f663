/*
 * Builds a gamer's regions from progress and difficulty, as arrays keyed by a long.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.RegionModule.Factories
{
    public interface IRegionFactory
    {
        Dictionary<Int64, IGamerRegion[]> BuildRegions(GamerProgress progress, long difficulty);
        
    }
}
