/*
 * A tutorial condition met after the world map has transitioned to a stage map whose current
 * region is one of a configured list. Param reads and writes that list in a bracketed,
 * comma-separated form. The value 0 in the list is treated as matching any region.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class SpecificStageMapConditionController : BaseTutorialConditionController
	{
		[Inject]
		IWorldMapService _worldMapService;
		
		public override TutorialConditionType Type => TutorialConditionType.SpecificStageMap;

		List<long> regionIds = new List<long>();
		const char paramDelim = ',';

		/// <summary>
		/// The getter writes every id but the last followed by a comma, then the last id and a
		/// closing bracket. For example, ids 3 and 7 become "[3,7]".
		/// </summary>
		public override string Param {
			get {				
				var stringFormat = "[";

				var index = 0;
				for (index = 0; index < regionIds.Count - 1; index++) {
					stringFormat += $"{regionIds[index]}{paramDelim}";
				}
				stringFormat += $"{regionIds[index]}]";
				return stringFormat;
			}
			set {
				if (!string.IsNullOrEmpty(value)) {
					try {
						// The list is cleared before parsing. If a later entry fails, the ids
						// parsed before it stay. For example, "[3,x]" leaves just 3.
						regionIds.Clear();
						string listVal = value.Replace("[", string.Empty).Replace("]", string.Empty);
						// Text of only brackets, such as "[]", becomes a single 0, which
						// ConditionMet treats as any region.
						if (string.IsNullOrEmpty(listVal)) {
							regionIds.Add(0L);
							return;
						}
						string[] stringArr = listVal.Split(paramDelim);
						for (int i = 0; i < stringArr.Length; i++) {
							regionIds.Add(long.Parse(stringArr[i]));
						}
					}
					catch {
						// ignored
					}
				}
			}
		}

		public override bool ConditionMet {
			get {
				if (!_worldMapService.transitionedToStageMap)
					return false;

				for (var i = 0; i < regionIds.Count; i++) {
					var regionId = regionIds[i];
					// A 0 entry matches as soon as the stage map is shown, without checking the
					// current region.
					if (regionId == 0) {
						return true;
					}

					if (_worldMapService.CurrentRegion != null && _worldMapService.CurrentRegion.RegionId == regionId) {
						return true;
					}
				}

				return false;
			}
		}
	}
}
