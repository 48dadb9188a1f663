/*
 * Every public query rebuilds the sorted wave list from master data, so nothing is cached and each
 * call reflects the current data. Per-card lookups take the first matching wave in sort order. The
 * highlight lookups scan all waves for the highest positive capture rate. When nothing matches,
 * each method falls back to 0 or null, so callers must handle those values.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.StageModule.Repositories
{
	/// <summary>
	/// Answers from the stage waves master data: the waves of a stage are the entries with its stage id and difficulty.
	/// A wave entry with a capture rate above zero holds a capturable card; the highest rate is the highlighted one.
	/// </summary>
	public class StageInfoRepository : IStageInfoRepository
	{
		/// <summary>
		/// Master-data source for every query. It is set in the constructor and never replaced.
		/// </summary>
		private readonly IDataModelService _dataModelService;

		public StageInfoRepository(IDataModelService dataModelService)
		{
			_dataModelService = dataModelService;
		}

		public List<IStageWaves> GetWaves(IStageInfo stageInfo)
		{
			// Keeps only the entries whose stage id and difficulty both match. A stage shared
			// across difficulties gives separate lists.
			List<IStageWaves> waves = _dataModelService.GetListMasterDataModelWithPredicate<IStageWaves>(
				x => x.StageId == stageInfo.StageId && x.Difficulty == stageInfo.Difficulty);
			// Sorts by wave number, then by hand order within a wave. For example, entries (wave
			// 2, order 1), (1, 3), (1, 1) become (1, 1), (1, 3), (2, 1). This order decides which
			// entry Find and the highlight scan meet first.
			waves.Sort((a, b) => a.WaveNum != b.WaveNum ? a.WaveNum.CompareTo(b.WaveNum) : a.HandOrder.CompareTo(b.HandOrder));
			return waves;
		}

		public List<IStageWaves> GetWave(IStageInfo stageInfo, int waveNumber)
		{
			// Returns one wave's entries in hand order. A wave number with no entries gives an
			// empty list, not null.
			return GetWaves(stageInfo).FindAll(x => x.WaveNum == waveNumber);
		}

		public int GetWaveCount(IStageInfo stageInfo)
		{
			// Counts distinct wave numbers, not entries. Entries in waves 1, 1, 2 give a count of
			// 2.
			var waveNumbers = new HashSet<int>();
			foreach (IStageWaves wave in GetWaves(stageInfo))
			{
				waveNumbers.Add(wave.WaveNum);
			}
			return waveNumbers.Count;
		}

		public List<ICharacter> GetCapturableCards(IStageInfo stageInfo)
		{
			var cards = new List<ICharacter>();
			var cardIds = new HashSet<long>();
			foreach (IStageWaves wave in GetWaves(stageInfo))
			{
				// Add runs last, so only entries that pass the rate and character checks reserve
				// their card id. A card that is capturable in several waves is listed once, at its
				// first sorted position.
				if (wave.CaptureRate > 0 && wave.Character != null && cardIds.Add(wave.CardId))
				{
					cards.Add(wave.Character);
				}
			}
			return cards;
		}

		public ICharacter GetHighlightCaptureCard(IStageInfo stageInfo)
		{
			IStageWaves wave = GetHighlightCaptureWave(stageInfo);
			return wave == null ? null : wave.Character;
		}

		public double GetHighlightCaptureCardCaptureRate(IStageInfo stageInfo)
		{
			IStageWaves wave = GetHighlightCaptureWave(stageInfo);
			// When no wave has a positive capture rate, the result is 0.
			return wave == null ? 0 : wave.CaptureRate;
		}

		public int GetSkillLevelForCardAndStageInfo(IStageInfo stageInfo, long characterId)
		{
			IStageWaves wave = GetWaveForCard(stageInfo, characterId);
			return wave == null ? 0 : wave.SkillLevel;
		}

		public int GetLevelForCardAndStageInfo(IStageInfo stageInfo, long characterId)
		{
			IStageWaves wave = GetWaveForCard(stageInfo, characterId);
			return wave == null ? 0 : wave.CardLevel;
		}

		public IEnemyCharacterStats GetEnemyCharacterStatsForCardAndStageInfo(IStageInfo stageInfo, long characterId)
		{
			IStageWaves wave = GetWaveForCard(stageInfo, characterId);
			// Stats come back only when the wave entry says it holds them. A missing wave or a
			// missing flag both give null.
			return wave == null || !wave.ContainsEnemyCharacterStats ? null : wave.EnemyCharacterStats;
		}

		/// <summary>
		/// The first star asks only for the stage to be cleared, so it has no round number.
		/// </summary>
		public int GetRoundNumberForStar(IStageInfo stageInfo, int starNumber)
		{
			// Star numbers other than 2 and 3, such as 0 or 4, also return 0.
			switch (starNumber)
			{
				case 2:
					return stageInfo.TwoStarRoundNumber;
				case 3:
					return stageInfo.ThreeStarRoundNumber;
				default:
					return 0;
			}
		}

		private IStageWaves GetHighlightCaptureWave(IStageInfo stageInfo)
		{
			IStageWaves best = null;
			foreach (IStageWaves wave in GetWaves(stageInfo))
			{
				// The strict greater-than keeps the earliest wave on ties. For example, rates 0.2,
				// 0.5, 0.5 pick the first 0.5 in sort order.
				if (wave.CaptureRate > 0 && (best == null || wave.CaptureRate > best.CaptureRate))
				{
					best = wave;
				}
			}
			return best;
		}

		private IStageWaves GetWaveForCard(IStageInfo stageInfo, long characterId)
		{
			// Returns the first entry for the card by wave, then hand order. Later waves that hold
			// the same card never affect the level, skill level or stats.
			return GetWaves(stageInfo).Find(x => x.CardId == characterId);
		}
	}
}
