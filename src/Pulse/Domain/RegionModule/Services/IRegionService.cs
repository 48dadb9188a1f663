/*
 * Region service contract with the same member names as IRegionRepository. Every call returns
 * synchronously and none takes a callback.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.RegionModule.Services
{
    public interface IRegionService
    {
        /// <summary>
        /// The world id comes first here, while the repository overload takes the difficulty first.
        /// </summary>
        IGamerRegion[] GetRegionsForAWorld(int worldId, long difficulty);
        void SetCurrentRegion(GamerRegion region);
        void SetCurrentRegion(long regionId);
        /// <summary>
        /// worldId is a long here but an int in GetRegionsForAWorld and FurthestUnlockedRegion.
        /// </summary>
        GamerRegion GetCurrentRegion(long worldId, long difficulty);
        bool IsRegionMastered(long regionId, long difficulty);
        bool IsRegionDifficultyAvailable(long regionId, long difficulty);
        IGamerRegion FurthestUnlockedRegion(int worldId, long difficulty);
        IDifficulty GetFurthestDifficulty(long regionId);
        float GetRegionCompletionPercentage(IGamerRegion gamerRegion, long difficulty);
    }
}
