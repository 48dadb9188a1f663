/*
 * Builds a map from each world the gamer's progress reports as available to that world's available
 * regions at a single difficulty.
 */
using BridaFen.Pulse.Domain.GamerModule;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.RegionModule.Factories
{
	public class RegionFactory : IRegionFactory
	{
		public Dictionary<long, IGamerRegion[]> BuildRegions(GamerProgress progress, long difficulty)
		{
			Dictionary<long, IGamerRegion[]> regions = new Dictionary<long, IGamerRegion[]>();

			IGamerWorld[] worlds = progress.GetAvailableWorlds();
	        foreach (IGamerWorld w in worlds)
	        {
	            // Indexer assignment lets a repeated WorldId overwrite the earlier entry, where
	            // Add would throw.
	            regions[w.WorldId] = progress.GetAvailableRegionsByWorld(w.WorldId, difficulty);
	        }
			return regions;
		}
	}
}
