/*
 * Answers region queries by fetching the gamer's progress from IGamerService on every call and
 * casting it to GamerProgress. It remembers the current region both in memory and in local storage
 * under a single key. GetCurrentRegion restores the region from the saved id on first use, and
 * SetCurrentRegion updates the cache and the stored id together. The factory is used only to build
 * the per-world map for GetRegionsForAWorld.
 */
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RegionModule.Constants;
using BridaFen.Pulse.Domain.RegionModule.Factories;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.Domain.RegionModule.Repositories
{
	public class RegionRepository : IRegionRepository
	{
		/// <summary>
		/// The current region id is stored under this key as a decimal string.
		/// </summary>
		private const string kSavedRegionIdPrefKey = "CurrentRegionId";

		private IGamerService _gamerService;
		private IRegionFactory _factory;
		private ILocalStorageService _localStorageService;
		/// <summary>
		/// In-memory cache; null means nothing has been loaded or chosen yet.
		/// </summary>
		private GamerRegion _currentRegion;

		public RegionRepository(	IGamerService gamerService,
									IRegionFactory factory,
									ILocalStorageService localStorageService)
		{
			_gamerService = gamerService;
			_factory = factory;
			_localStorageService = localStorageService;
		}

		public IGamerRegion[] GetRegionsForAWorld(long difficulty, int worldId)
		{
            GamerProgress progress = _gamerService.GetGamerProgress() as GamerProgress;
            // The map is rebuilt on every call, covering all available worlds, even though only
            // one entry is read.
            var dic = _factory.BuildRegions(progress , difficulty);
			// worldId widens to the long key. A world missing from the available worlds makes the
			// dictionary indexer throw KeyNotFoundException.
			return dic[worldId];
		}

		public GamerRegion GetCurrentRegion( long worldId,long difficulty)
		{
			if (_currentRegion == null)
			{
				// A missing key yields "0", which is treated as no saved region.
				long savedCurrentRegionId = long.Parse( _localStorageService.GetString(kSavedRegionIdPrefKey, "0") );
				// When nothing is saved the cache stays null, so each later call reads storage
				// again.
				if(savedCurrentRegionId!=0)
				{
					GamerProgress progress = _gamerService.GetGamerProgress() as GamerProgress;
					IGamerRegion gRegion = progress.GetRegion(worldId, savedCurrentRegionId, difficulty);

					// Going through SetCurrentRegion caches the result and rewrites the same id.
					// If the lookup or cast gives null, the cache stays null.
					SetCurrentRegion(gRegion as GamerRegion);
				}
			}

			return _currentRegion;
		}

		public void SetCurrentRegion(GamerRegion currentRegion)
		{
			_currentRegion = currentRegion;
			// Passing null clears only the cache and leaves the stored id, so the next
			// GetCurrentRegion restores that stored region.
			if(currentRegion != null)
			{
				_localStorageService.Save(kSavedRegionIdPrefKey, currentRegion.RegionId.ToString());
			}
		}

		public void SetCurrentRegion(long regionId)
		{
            GamerProgress progress = _gamerService.GetGamerProgress() as GamerProgress;
            // Looks the region up in PVE_WORLD_ID only, using a two-argument GetRegion overload
            // with regionId first.
            IGamerRegion gRegion = progress.GetRegion(regionId, RegionConstants.PVE_WORLD_ID);
            SetCurrentRegion(gRegion as GamerRegion);
		}

		public bool IsRegionMastered(long regionId, long difficulty)
		{
            GamerProgress progress = _gamerService.GetGamerProgress() as GamerProgress;
            return progress.IsRegionMastered(regionId, difficulty);
		}

		public bool IsRegionDifficultyAvailable(long regionId, long difficulty)
		{
            GamerProgress progress       = _gamerService.GetGamerProgress() as GamerProgress;
            return progress. IsRegionDifficultyAvailable(regionId, difficulty);
		}

		public IGamerRegion FurthestUnlockedRegion(int worldId,long difficulty)
		{		
            GamerProgress progress = _gamerService.GetGamerProgress() as GamerProgress;
            return progress.FurthestUnlockedRegion(worldId,  difficulty);
		}

		public IDifficulty GetFurthestDifficulty(long regionId)
		{
			GamerProgress progress = _gamerService.GetGamerProgress() as GamerProgress;
            return progress.GetFurthestDifficulty(regionId);
		}

		public float  GetRegionCompletionPercentage(IGamerRegion gamerRegion , long difficulty)
		{
			GamerProgress progress = _gamerService.GetGamerProgress() as GamerProgress;
			return progress.GetRegionCompletionPercentage(gamerRegion , difficulty);
		}
	}
}
