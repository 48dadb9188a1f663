/*
 * A tutorial condition met when a given difficulty is available in the region currently shown on
 * the world map. It is false while there is no region map or no current region.
 */
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class DifficultyUnlockedConditionController : BaseTutorialConditionController
	{
		[Inject]
		IWorldMapService _worldMapService;

		[Inject]
		IRegionService _regionService;

		/// <summary>
		/// Difficulty id from Param. Empty or unparsable text keeps the previous value, which
		/// starts at 0.
		/// </summary>
		long difficultyId;
		
		public override TutorialConditionType Type => TutorialConditionType.DifficultyUnlocked;

		public override string Param {
			get => difficultyId.ToString();
			set {
				if (!string.IsNullOrEmpty(value)) {
					try {
						difficultyId = long.Parse(value);
					}
					catch {
						// ignored
					}
				}
			}
		}

		public override bool ConditionMet { 
			get {
				// The checks short-circuit left to right, so CurrentRegion is not dereferenced
				// when it is null.
				return !_worldMapService.noRegionMap && _worldMapService.CurrentRegion != null &&
				       _regionService.IsRegionDifficultyAvailable(_worldMapService.CurrentRegion.RegionId, difficultyId);
			}
		}
	}
}
