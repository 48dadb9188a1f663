/*
 * Region data contract, keyed by world and difficulty. It covers listing a world's regions,
 * tracking the current region, and reporting mastery, availability, furthest progress and
 * completion percentage.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.RegionModule.Repositories
{
    public interface IRegionRepository
    {
        /// <summary>
        /// Difficulty comes first and the world id second, the reverse of
        /// IRegionService.GetRegionsForAWorld, so arguments must be swapped when forwarding between
        /// them.
        /// </summary>
        IGamerRegion[] GetRegionsForAWorld(long difficulty, int worldId);
        GamerRegion GetCurrentRegion(long worldId, long difficulty);
        void SetCurrentRegion(GamerRegion currentRegion);
        void SetCurrentRegion(long regionId);
        bool IsRegionMastered(long regionId, long difficulty);
        bool IsRegionDifficultyAvailable(long regionId, long difficulty);
        IGamerRegion FurthestUnlockedRegion(int worldId, long difficulty);
        IDifficulty GetFurthestDifficulty(long regionId);
        float GetRegionCompletionPercentage(IGamerRegion gamerRegion, long difficulty);
    }
}
