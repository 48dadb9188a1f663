/*
 * Forwards region queries and current-region selection to an IRegionRepository, refusing a null
 * repository at construction.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RegionModule.Repositories;

namespace BridaFen.Pulse.Domain.RegionModule.Services
{
	public class RegionService : IRegionService
	{
		private IRegionRepository _regionRepository;

		public RegionService(IRegionRepository repository)
		{
			if(repository == null)
			{
				throw new ArgumentNullException("IRegionRepository == null");
			}

			_regionRepository = repository;
		}

		public IGamerRegion[] GetRegionsForAWorld(int worldId, long difficulty)
		{
			// The repository takes difficulty before worldId, so the arguments are swapped here to
			// match.
			return _regionRepository.GetRegionsForAWorld(difficulty, worldId);
		}

		/// <summary>
		/// The repository both caches the region and persists its id unless the region is null.
		/// </summary>
		public void SetCurrentRegion(GamerRegion region)
		{
			_regionRepository.SetCurrentRegion(region);
		}

		/// <summary>
		/// The repository resolves the id within the PvE world only before storing the region.
		/// </summary>
		public void SetCurrentRegion(long regionId)
		{
			_regionRepository.SetCurrentRegion(regionId);
		}

		/// <summary>
		/// On first use the repository may restore the region from its saved id, using these
		/// worldId and difficulty values.
		/// </summary>
		public GamerRegion GetCurrentRegion(long worldId,long difficulty)
		{
			return _regionRepository.GetCurrentRegion(worldId,difficulty);
		}

		public bool IsRegionMastered(long regionId, long difficulty)
		{
			return _regionRepository.IsRegionMastered(regionId, difficulty);
		}

        public bool IsRegionDifficultyAvailable(long regionId,long difficulty)
        {
			return _regionRepository.IsRegionDifficultyAvailable(regionId, difficulty);
        }

		public IGamerRegion FurthestUnlockedRegion(int worldId,long difficulty)
		{
			return _regionRepository.FurthestUnlockedRegion(worldId, difficulty);
		}

		public IDifficulty GetFurthestDifficulty(long regionId)
		{
			return _regionRepository.GetFurthestDifficulty(regionId);
		}

		public float GetRegionCompletionPercentage(IGamerRegion gamerRegion , long difficulty)
		{
			return _regionRepository.GetRegionCompletionPercentage(gamerRegion , difficulty);
		}
	}
}
