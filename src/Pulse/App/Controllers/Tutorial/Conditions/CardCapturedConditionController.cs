/*
 * A tutorial condition met once any enemy battle unit, optionally restricted to one character id,
 * reports being captured. Each check searches objects whose reference tag contains "enemy_" and
 * takes a BattleUnit from each object's children, including inactive ones. It keeps units matching
 * cardId and returns true on the first captured one.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class CardCapturedConditionController : BaseTutorialConditionController
	{
		/// <summary>
		/// 0 means any enemy unit counts. Empty or unparsable Param text keeps the previous value.
		/// </summary>
		private long cardId;
		
		public override TutorialConditionType Type => TutorialConditionType.CardCaptured;

		public override string Param {
			get => cardId.ToString();
			set {
				if (!string.IsNullOrEmpty(value)) {
					try {
						cardId = long.Parse(value);
					}
					catch {
						// ignored
					}
				}
			}
		}

		public override bool ConditionMet {
			get {
				List<GameObject> battleUnitsObjs = ReferenceTag.FindAllObjectsWithPartialTag("enemy_");
				BattleUnit tempBattleUnit = null;
				List<BattleUnit> battleUnits = new List<BattleUnit>();
				foreach (var battleUnitObj in battleUnitsObjs) {
					// The second argument includes inactive children, so a unit that has been
					// deactivated is still found.
					tempBattleUnit = battleUnitObj.GetComponentInChildren<BattleUnit>(true);
					if (IsValidBattleUnit(tempBattleUnit)) {
						battleUnits.Add(tempBattleUnit);
					}
				}
				
				foreach (var battleUnit in battleUnits) {
					if (battleUnit == null)
						continue;
					if (battleUnit.IsCaptured)
						return true;
				}

				return false;
			}
		}

		bool IsValidBattleUnit(IBattleUnit battleUnit)
		{
			if (battleUnit == null)
				return false;

			// For example, with cardId 7, only a unit whose battle character has CharId 7 is kept,
			// and units without a character are dropped.
			if (cardId != 0) {
				var currentCharacter = battleUnit.GetBattleCharacter();
				return currentCharacter != null && currentCharacter.CharId == cardId;
			}

			return true;
		}
	}
}
