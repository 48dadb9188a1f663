/*
 * Holds a gamer's progress on one stage, namely the stars earned per difficulty keyed by the
 * difficulty as a decimal string, and looks up the stage and its per-difficulty info in master
 * data.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerStage : GamerProgressItem, IGamerStage
	{
		[JsonProperty (PropertyName = "stageId")]
		public long StageId { get; set; }

		[JsonProperty (PropertyName = "stars")]
		public Dictionary<string, long> Stars { get; set; }

		public IStage Stage {
			get { return DataModelService.GetMasterDataModelEntryById<IStage> (StageId); }
		}

		public long GetStarsForDifficulty (long difficulty)
		{
			var key = difficulty.ToString ();

			// A missing dictionary and a missing key both count as zero stars.
			if (Stars == null) {
				return 0;
			}

			return Stars.ContainsKey (key) ? Stars [key] : 0;
		}

		public long GetNextStarsForDifficulty (long difficulty)
		{
			var currentStars = GetStarsForDifficulty (difficulty);
			var nextStars = currentStars + 1;

			// Three stars is the cap: with 2 earned this returns 3, and with 3 earned it returns
			// -1.
			return nextStars > 3 ? -1 : nextStars;
		}

		public IStageInfo GetStageInfoForDifficulty (long difficulty)
		{
			return DataModelService.GetMasterDataModelEntryWithPredicate<IStageInfo> ((si) =>
				StageInfoForDifficultyPredicate (si, difficulty));
		}

		bool StageInfoForDifficultyPredicate (IStageInfo stageInfo, long difficulty)
		{
			return stageInfo.StageId == StageId && stageInfo.Difficulty == difficulty;
		}
	}
}
