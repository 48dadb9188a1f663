/*
 * Holds a gamer's saved progress on worlds, regions and stages, and works out lock status,
 * difficulty access and completion by walking master data from DataModelService against that saved
 * progress. JSON uses string-keyed protected dictionaries that map to and from the long-keyed
 * public ones. The query methods build new GamerWorld, GamerRegion and GamerStage objects on each
 * call and do not return the stored entries. Whether a region or stage is open at difficulty n
 * above 1 depends on IsRegionMastered at n-1, which reads per-stage stars. PropagateDependencies
 * passes this object to every stored stage, region and world through CloneDependencies.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerProgress : ServerDataModel, IGamerProgress
	{
		[JsonProperty("_id")]
		public long Id { get; set; }

		// The key is worldId
		public Dictionary<long, IGamerWorld> Worlds { get; set; }
		/// <summary>
		/// JSON object keys are strings, so this mirror maps Worlds to and from string keys through
		/// CastToDictionary on every get and set, and each set replaces Worlds as a whole.
		/// </summary>
		[JsonProperty("worlds")]
		protected Dictionary<string, GamerWorld> worlds { get { return Worlds.CastToDictionary<string, GamerWorld, long, IGamerWorld>(); } set { Worlds = value.CastToDictionary<long, IGamerWorld, string, GamerWorld>(); } }

		// The key is regionId
		public Dictionary<long, IGamerRegion> Regions { get; set; }
		/// <summary>
		/// String-keyed JSON mirror of Regions, built the same way as worlds.
		/// </summary>
		[JsonProperty("regions")]
		protected Dictionary<string, GamerRegion> regions { get { return Regions.CastToDictionary<string, GamerRegion, long, IGamerRegion>(); } set { Regions = value.CastToDictionary<long, IGamerRegion, string, GamerRegion>(); } }
		// The key is stageId
		public Dictionary<long, IGamerStage> Stages { get; set; }
		/// <summary>
		/// String-keyed JSON mirror of Stages, built the same way as worlds.
		/// </summary>
		[JsonProperty("stages")]
		protected Dictionary<string, GamerStage> stages { get { return Stages.CastToDictionary<string, GamerStage, long, IGamerStage>(); } set { Stages = value.CastToDictionary<long, IGamerStage, string, GamerStage>(); } }

		[JsonProperty("lastStartedStageId")]
		public int LastStartedStageId { get; set; }

		[JsonProperty("lastClearedStageId")]
		public int LastClearedStageId { get; set; }


		/// <summary>
		/// GetListOfEventRegions tests the filter only for equality with Daily or NotDaily, so None
		/// or the combined Daily|NotDaily value lets both daily and non-daily events through.
		/// </summary>
		public enum DailyEventFilter
		{
			None     = 0,
			Daily    = 1 << 0,
			NotDaily = 1 << 1
		}


		#region Public Methods

		/// <summary>
		/// Returns the first master stage, in dictionary enumeration order, that has no saved
		/// record or has zero stars at this difficulty, and -1 when every stage has stars. For
		/// example, if stages 1, 2 and 3 exist and only 1 and 2 have stars, the result is 3.
		/// </summary>
		public long GetNextStageId(long difficulty)
		{
			var stages = DataModelService.GetDictionaryMasterDataModel<IStage>();
			foreach (var kvp in stages)
			{
				var stage = kvp.Value;
				var stageId = stage.Id;
				var hasKey = Stages.ContainsKey(stageId);
				if (hasKey && Stages[stageId].GetStarsForDifficulty(difficulty) != 0)
				{
					continue;
				}

				return stageId;
			}

			return -1;
		}


		public override void PropagateDependencies()
		{
			// The base class runs first, and then the stored stages, regions and worlds are
			// reached through the deserialized mirrors.
			base.PropagateDependencies();

			foreach (var stage in stages.Values)
				stage.CloneDependencies(this);

			foreach (var region in regions.Values)
				region.CloneDependencies(this);

			foreach (var world in worlds.Values)
				world.CloneDependencies(this);
		}


		/// <summary>
		/// Builds one entry for every master world. The entry takes its saved status if there is
		/// one and is LOCKED otherwise.
		/// </summary>
		public IGamerWorld[] GetAvailableWorlds()
		{
			Dictionary<long, IWorld> worlds = DataModelService.GetDictionaryMasterDataModel<IWorld>();
			var availableWorlds = new List<IGamerWorld>();

			foreach (var item in worlds)
			{
				var world = item.Value;
				var gamerWorld = new GamerWorld();
				gamerWorld.WorldId = world.Id;
				gamerWorld.Status = StageConstants.ProgressStatusType.LOCKED;
				// A world unlocks once every id in its UnlockedBy list has a saved world entry,
				// whatever that entry's status. For UnlockedBy [1,2] with saved worlds 1 and 2,
				// the count is 2 == 2, so the world becomes UNLOCKED. An empty list gives 0 == 0.
				var targetCount = world.UnlockedBy.Count;
				var unlockedCount = 0;
				foreach (var item2 in Worlds)
				{
					if(world.UnlockedBy.Contains(item2.Value.WorldId))
					{
						unlockedCount ++;
					}

					if (item2.Value.WorldId != world.Id)
						continue;

					gamerWorld.Status = item2.Value.Status;
				}

				// Only a LOCKED status is raised to UNLOCKED, so a saved status of any other kind
				// is kept.
				if (unlockedCount == targetCount && gamerWorld.Status == StageConstants.ProgressStatusType.LOCKED)
					gamerWorld.Status = StageConstants.ProgressStatusType.UNLOCKED;

				availableWorlds.Add(gamerWorld);
			}

			return availableWorlds.ToArray();
		}


		private List<IRegion> GetListWithAllRegions()
		{
			var regions = DataModelService.GetDictionaryMasterDataModel<IRegion>();
			List<IRegion> list = regions.Values.Select(x => (x)).ToList();
			return list;
		}

		private List<IRegion> GetListOfRegionsByWorld(long worldId)
		{
			var list = this.GetListWithAllRegions().Where(x => x.WorldId == worldId).ToList();
			return list;
		}

		/// <summary>
		/// "Normal" here means only regions whose WorldId is 1.
		/// </summary>
		private List<IRegion> GetListOfNormalRegions()
		{
			var regions = DataModelService.GetDictionaryMasterDataModel<IRegion>();
			var list = new List<IRegion>();
			foreach (var region in regions.Values)
			{
				if(region.WorldId != 1)
				{
					continue;
				}
				list.Add(region);
			}

			return list;
		}

		/// <summary>
		/// Gathers regions from live events of type "SD" that pass the daily filter. It returns an
		/// empty list when there is no EventStatus or the event array is empty.
		/// </summary>
		private List<IRegion> GetListOfEventRegions(DailyEventFilter filter)
		{
			var list = new List<IRegion>();
			var mstEvent = DataModelService.GetServerDataModel<EventStatus>();
			if (mstEvent == null)
			{
				return list;
			}

			var events = mstEvent.Events;
			if (events.Length < 1)
			{
				return list;
			}

			foreach (var @event in events)
			{
				if (@event.IsLive == false)
				{
					continue;
				}

				if (@event.Type != "SD") // SpecialDungeon
				{
					continue;
				}

				if (filter == DailyEventFilter.Daily && @event.IsDaily == false)
				{
					continue;
				}

				if (filter == DailyEventFilter.NotDaily && @event.IsDaily == true)
				{
					continue;
				}

				var specialDungeon = @event.GetContents<EventSpecialDungeon>();
				list.AddRange(specialDungeon.Regions);
			}

			return list;
		}

		/// <summary>
		/// True only when the region has a saved record and every master stage of that region has a
		/// saved record with at least 1 star at this difficulty. A saved region with no master
		/// stages counts as cleared.
		/// </summary>
		private bool IsRegionCleared(long regionId, long difficulty)
		{
			if (!Regions.ContainsKey(regionId))
				return false;

			var gamerRegion = Regions[regionId];

			var stages = DataModelService.GetDictionaryMasterDataModel<IStage>();
			foreach (var kvp in stages)
			{
				var stage = kvp.Value;
				var hasKey = stage.RegionId == gamerRegion.RegionId;
				if (hasKey == false)
				{
					continue;
				}

				var stageId = stage.Id;
				var stars = 0L;
				var hasKey2 = Stages.ContainsKey(stageId);
				if (hasKey2 == false)
				{
					return false;

				}

				stars = Stages[stageId].GetStarsForDifficulty(difficulty);
				if (stars < 1)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Same walk as IsRegionCleared, but every stage needs at least Const.RoundStars stars at
		/// this difficulty instead of 1.
		/// </summary>
		public bool IsRegionMastered(long regionId, long difficulty)
		{
			if (!Regions.ContainsKey(regionId))
				return false;

			var gamerRegion = Regions[regionId];

			var stages = DataModelService.GetDictionaryMasterDataModel<IStage>();
			foreach (var kvp in stages)
			{
				var stage = kvp.Value;
				var hasKey = stage.RegionId == gamerRegion.RegionId;
				if (hasKey == false)
				{
					continue;
				}

				var stageId = stage.Id;
				var stars = 0L;
				var hasKey2 = Stages.ContainsKey(stageId);
				if (hasKey2 == false)
				{
					return false;
				}

				stars = Stages[stageId].GetStarsForDifficulty(difficulty);
				if (stars < Const.RoundStars)
				{
					return false;
				}
			}

			return true;
		}


		private bool SatisfyPvpCondition(long regionId, long difficulty)
		{
			return false;
		}
		

		/// <summary>
		/// Difficulty 1 and below is always open. Difficulty n needs the region mastered at n-1, so
		/// difficulty 3 requires IsRegionMastered at 2.
		/// </summary>
		public bool IsRegionDifficultyAvailable(long regionId, long difficulty)
		{
			if (difficulty <= 1)
				return true;

			var isCleared = this.IsRegionMastered(regionId, difficulty-1);

			return isCleared;
		}


		/// <summary>
		/// Null when no region in the world is unlocked or the world has no regions.
		/// </summary>
		public IGamerRegion FurthestUnlockedRegion(int worldId, long difficulty)
		{
			var gamerRegions = this.GetAvailableRegionsByWorld(worldId, difficulty);
			// GetAvailableRegionsByWorld keeps master order, so the last entry that is not LOCKED
			// is taken as the furthest.
			var gamerRegion = gamerRegions.LastOrDefault(gamerRegion => gamerRegion.Status != StageConstants.ProgressStatusType.LOCKED);
			return gamerRegion;
		}

		public IGamerStage FurthestUnlockedStage(long regionId, long difficulty)
		{
			var gamerStages = this.GetAvailableStages(regionId, difficulty);
			// Last throws InvalidOperationException when every stage is LOCKED or the region has
			// no active stages, unlike the LastOrDefault used for regions.
			var gamerStages2 = gamerStages.Last(gamerStage => gamerStage.Status != StageConstants.ProgressStatusType.LOCKED);

			return gamerStages2;
		}


		/// <summary>
		/// Reads only the saved status and gives LOCKED when the region has no record. It does not
		/// apply the UnlockedBy rule.
		/// </summary>
		public StageConstants.ProgressStatusType GetRegionStatusType(int regionId)
		{
			if (!Regions.ContainsKey(regionId))
			{
				return StageConstants.ProgressStatusType.LOCKED;
			}
			var gamerRegion = Regions[regionId];
			return gamerRegion.Status;
		}

		/// <summary>
		/// Uses the same unlock rule as GetAvailableWorlds, applied to saved Regions: the saved
		/// status, or UNLOCKED once every UnlockedBy region has a saved entry.
		/// </summary>
		public StageConstants.ProgressStatusType CalculateRegionStatus(long regionId)
		{
			var status = StageConstants.ProgressStatusType.LOCKED;
			var region = DataModelService.GetMasterDataModelEntryById<IRegion>(regionId);
			var targetCount = region.UnlockedBy.Count;
			var unlockedCount = 0;
			foreach (var item in Regions)
			{
				if(region.UnlockedBy.Contains(item.Value.RegionId))
					unlockedCount ++;

				if (item.Value.RegionId != region.Id)
					continue;

				status = item.Value.Status;
			}
			if (unlockedCount == targetCount && status == StageConstants.ProgressStatusType.LOCKED)
				status = StageConstants.ProgressStatusType.UNLOCKED;
			return status;
		}

		/// <summary>
		/// Builds a new GamerRegion for each listed region. Above difficulty 1 the status is only
		/// UNLOCKED or LOCKED, taken from mastery at the difficulty below, and the saved status is
		/// ignored. At difficulty 1 or below, CalculateRegionStatus decides.
		/// </summary>
		private IGamerRegion[] GetAvailableRegions(List<IRegion> regions, long difficulty)
		{
			var availableRegions = new List<IGamerRegion>();

			foreach (var region in regions)
			{
				var gamerRegion = new GamerRegion();
				gamerRegion.RegionId = region.Id;
				gamerRegion.CloneDependencies(this);

				StageConstants.ProgressStatusType StageConstats = StageConstants.ProgressStatusType.LOCKED;

				if (difficulty > 1)
				{
					var available = this.IsRegionDifficultyAvailable(region.Id, difficulty);
					if (available)
					{
						StageConstats = StageConstants.ProgressStatusType.UNLOCKED;
					}
					else
					{
						StageConstats = StageConstants.ProgressStatusType.LOCKED;
					}
				}
				else
				{
					StageConstats = this.CalculateRegionStatus(region.Id);
				}

				gamerRegion.Status = StageConstats;
				availableRegions.Add(gamerRegion);
			}

			return availableRegions.ToArray();
		}

		/// <summary>
		/// Searches only the regions of the given world and returns null when the id is not among
		/// them.
		/// </summary>
		public IGamerRegion GetRegion(long worldId, long regionId, long difficulty)
		{
			var gamerRegions = this.GetAvailableRegionsByWorld(worldId, difficulty);
			foreach (var gamerRegion in gamerRegions)
			{
				if (gamerRegion.RegionId != regionId)
				{
					continue;
				}

				return gamerRegion;
			}

			return null;
		}

		/// <summary>
		/// Searches only normal regions (world 1), so an event region id gives null here.
		/// </summary>
		public IGamerRegion GetRegion(long regionId, long difficulty)
		{
			var gamerRegions = this.GetAvailableNormalRegions(difficulty);
			foreach (var gamerRegion in gamerRegions)
			{
				if (gamerRegion.RegionId != regionId)
				{
					continue;
				}

				return gamerRegion;
			}

			return null;
		}

		public IGamerRegion[] GetAvailableRegionsByWorld(long worldId, long difficulty)
		{
			var list = this.GetListOfRegionsByWorld(worldId);
			var gamerRegion = this.GetAvailableRegions(list, difficulty);
			return gamerRegion;
		}

		public IGamerRegion[] GetAvailableNormalRegions(long difficulty)
		{
			var list = this.GetListOfNormalRegions();
			var gamerRegion = this.GetAvailableRegions(list, difficulty);
			return gamerRegion;
		}

		public IGamerRegion[] GetAvailableEventRegions(DailyEventFilter filter, long difficulty)
		{
			var list = this.GetListOfEventRegions(filter);
			var gamerRegion = this.GetAvailableRegions(list, difficulty);
			return gamerRegion;
		}


		/// <summary>
		/// Builds one entry per active master stage of the region. Each entry copies the saved
		/// status and star map, and the UnlockedBy rule from GetAvailableWorlds is applied per
		/// stage.
		/// </summary>
		public GamerStage[] GetAvailableStages(long regionId, long difficulty)
		{
			// Set to true only when difficulty is above 1 and the region is not mastered at the
			// difficulty below. When true, every stage is forced to LOCKED at the end of the loop.
			var isShowTenChapterState = false;
			if (difficulty > 1)
			{
				isShowTenChapterState = IsRegionMastered(regionId, difficulty - 1) == false;
			}

			var stages = DataModelService.GetDictionaryMasterDataModel<IStage>();
			var availableStages = new List<GamerStage>();

			foreach (var item in stages)
			{
				var stage = item.Value;

				if (stage.RegionId != regionId)
				{
					continue;
				}

				if (stage.IsActive == false)
				{
					continue;
				}

				var gamerStage = new GamerStage();
				gamerStage.CloneDependencies(this);
				gamerStage.StageId = stage.Id;
				gamerStage.Status = StageConstants.ProgressStatusType.LOCKED;

				var targetCount = stage.UnlockedBy.Count;
				var unlockedCount = 0;
				availableStages.Add(gamerStage);
				foreach (var item2 in Stages)
				{
					if(stage.UnlockedBy.Contains(item2.Value.StageId))
						unlockedCount ++;

					if (item2.Value.StageId != stage.Id)
					{
						continue;
					}

					gamerStage.Status = item2.Value.Status;
					gamerStage.Stars = item2.Value.Stars;
					// An empty star map gets a "1" entry of 0, so callers always see at least one
					// entry.
					if(gamerStage.Stars.Count<1)
						gamerStage.Stars.Add("1", 0);
				}
				if (unlockedCount == targetCount && gamerStage.Status == StageConstants.ProgressStatusType.LOCKED)
					gamerStage.Status = StageConstants.ProgressStatusType.UNLOCKED;
				if (isShowTenChapterState == true)
				{
					gamerStage.Status = StageConstants.ProgressStatusType.LOCKED;
				}
			}

			return availableStages.ToArray();
		}

		/// <summary>
		/// Difficulty 1 returns the stage's own status. Higher difficulties give LOCKED unless the
		/// region is open at that difficulty. A stage then keeps its status if it is one of the
		/// region's default stages or if any stage in its UnlockedBy list has stars at this
		/// difficulty.
		/// </summary>
		public StageConstants.ProgressStatusType GetProgressStatus(IGamerStage gamerStage, long difficultyId)
		{
			var stage = gamerStage.Stage;

			if (difficultyId == 1)
				return gamerStage.Status;

			var isAvaiable = IsRegionDifficultyAvailable(stage.RegionId, difficultyId);
			if (isAvaiable == false)
				return StageConstants.ProgressStatusType.LOCKED;

			// Null when the region is not a normal region; the master region is used then.
			var gamerRegion = GetRegion(stage.RegionId, difficultyId);
			IRegion region = gamerRegion != null ? gamerRegion.Region : DataModelService.GetMasterDataModelEntryById<IRegion>(stage.RegionId);
			if (region.DefaultStages.Contains(stage.Id))
				return gamerStage.Status;

			for (int i = 0; i < stage.UnlockedBy.Count; ++i)
			{
				var unlockedByStageId = stage.UnlockedBy[i];
				if (Stages.ContainsKey(unlockedByStageId) == false)
					continue;

				var item2 = Stages[unlockedByStageId];
				var stars = item2.GetStarsForDifficulty(difficultyId);
				if (stars > 0)
					return gamerStage.Status;
			}

			return StageConstants.ProgressStatusType.LOCKED;
		}

		public StageConstants.ProgressStatusType GetStageStatusType(string id)
		{
			return StageConstants.ProgressStatusType.LOCKED;
		}


		/// <summary>
		/// Walks master difficulties in enumeration order and returns the first one not mastered
		/// for this region. It returns the last difficulty when all are mastered and null when
		/// there are none.
		/// </summary>
		public IDifficulty GetFurthestDifficulty(long regionId)
		{
			var unwonDifficulties = DataModelService.GetDictionaryMasterDataModel<IDifficulty>();
			IDifficulty diff = null;
			foreach (var kvp in unwonDifficulties)
			{
				diff = kvp.Value;
				var beenWon = this.IsRegionMastered(regionId, kvp.Key);
				if (!beenWon)
					return diff;
			}

			return diff; // If gamer won all difficulties
		}
		#endregion


		#region Progress

		/// <summary>
		/// Returns a fraction, not a percent. The earned stars at this difficulty are divided by
		/// RoundStars times the number of master stages in the region. For example, two stages
		/// holding 3 and 0 stars give 3 / (2 × RoundStars).
		/// </summary>
		public float GetRegionCompletionPercentage(IGamerRegion gamerRegion, long difficulty)
		{
			var total = 0f;
			var totalRounds = 0f;
			var stages = DataModelService.GetDictionaryMasterDataModel<IStage>();
			foreach (var kvp in stages)
			{
				var stage = kvp.Value;
				var hasKey = stage.RegionId == gamerRegion.RegionId;
				if (hasKey == false)
				{
					continue;
				}

				totalRounds += Const.RoundStars;
				var stageId = stage.Id;
				var hasKey2 = Stages.ContainsKey(stageId);
				if (hasKey2 == false)
				{
					continue;
				}

				total += Stages[stageId].GetStarsForDifficulty(difficulty);
			}
			// A region with no master stages gives 0f / 0f, which is NaN.
			var percentage = total / totalRounds;
			return percentage;
		}
		#endregion
	}
}
