/*
 * A tutorial condition met when a particular stage was in the CLEARED progress status. The region,
 * stage and difficulty come from a comma-separated Param. The status is looked up once, when Param
 * is assigned, and ConditionMet only compares that stored value.
 */
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class StageCompleteConditionController : BaseTutorialConditionController
	{
		long regionId;
		long stageId;
		long difficultyId;
		StageConstants.ProgressStatusType status;
		
		[Inject]
		IStageService _stageService;
		
		public override TutorialConditionType Type => TutorialConditionType.StageComplete;
		
		/// <summary>
		/// The getter returns only the stage id, not the three-part text that the setter reads. For
		/// example, "2,15,1" gives region 2, stage 15, difficulty 1, and Param then reads "15".
		/// </summary>
		public override string Param {
			get => stageId.ToString();
			set {
				if (!string.IsNullOrEmpty(value)) {
					try {
						// RegionId, StageId, DifficultyId
						var parsed = value.Split(',');
						regionId = long.Parse(parsed[0]);
						stageId = long.Parse(parsed[1]);
						difficultyId = long.Parse(parsed[2]);

						// If no stage in the region has the id, status keeps its previous value,
						// starting at the enum's default.
						var stages = _stageService.GetStagesForRegion(regionId, difficultyId);
						foreach (var stage in stages) {
							if (stage.StageId == stageId) {
								status = _stageService.GetProgressStatus(stage, difficultyId);
								break;
							}
						}
					}
					catch {
						// ignored
					}
				}
			}
		}
		
		/// <summary>
		/// Progress made after Param was set is not seen here unless Param is assigned again.
		/// </summary>
		public override bool ConditionMet => status == StageConstants.ProgressStatusType.CLEARED;
	}
}
