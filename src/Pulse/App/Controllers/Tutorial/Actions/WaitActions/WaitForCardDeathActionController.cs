/*
 * Pauses a tutorial sequence until a chosen player card in the battle hand dies. PerformAction
 * first releases the input block, then gathers the hand units that pass IsValidBattleUnit and
 * subscribes OnUnitDead to each. It then yields every frame until that handler sets isUnitDead,
 * and finally unsubscribes. The battle controller is found lazily through the navigation service's
 * current scene controller. A cardId of 0 means any player-team unit in hand qualifies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.WaitActions
{
	public class WaitForCardDeathActionController : BaseTutorialActionController
	{
		[Inject]
		IScreenNavigationService _screenNavigationService;

		[Inject]
		ILoadingService _loadingService;

		/// <summary>
		/// Character id that a unit must match to be watched; 0 (the default, or after empty Param
		/// text) means every player unit qualifies.
		/// </summary>
		long cardId;
		/// <summary>
		/// Set only by OnUnitDead and never cleared, so PerformAction's wait loop ends at the first
		/// reported death.
		/// </summary>
		bool isUnitDead;
		BattleController battleController;
		List<IBattleUnit> allPlayerBattleUnits = new List<IBattleUnit>();

		public override TutorialActionType Type => TutorialActionType.WaitForCardDeath;

		/// <summary>
		/// Empty or unparsable text leaves cardId at its previous value, because the parse
		/// exception is swallowed. For example, "1042" sets cardId to 1042, while "abc" changes
		/// nothing.
		/// </summary>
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

		/// <summary>
		/// The controller is cached once found. It stays null while the current scene controller is
		/// not a BattleSceneController, so the lookup runs again on each access until a battle
		/// scene is active.
		/// </summary>
		BattleController BattleController {
			get {
				if (battleController == null) {
					if (_screenNavigationService.CurrentSceneController is BattleSceneController bsc)
						battleController = bsc.battleController;
				}

				return battleController;
			}
		}

		public override IEnumerator PerformAction()
		{
			// The input block is lifted before waiting, so the player can act in battle and make
			// the card die.
			_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);

			// Only units returned as hand units are considered, and each is filtered by team and
			// optional card id.
			var allUnits = BattleController.GetAllHandBattleUnits();
			foreach (var unit in allUnits) {
				if (IsValidBattleUnit(unit)) {
					allPlayerBattleUnits.Add(unit);
				}
			}

			// PerformAction subscribes before polling so that no death event is missed while the
			// loop runs.
			SubscribeToOnUnitDead(true);
			while (!isUnitDead) {
				yield return null;
			}

			// The handler is detached after the death so that later deaths of the same units no
			// longer call this controller.
			SubscribeToOnUnitDead(false);
		}

		void SubscribeToOnUnitDead(bool state)
		{
			// Null entries are skipped for both subscribing and unsubscribing.
			foreach (var unit in allPlayerBattleUnits) {
				if (unit == null)
					continue;
				if (state) {
					unit.OnAfterUnitDead += OnUnitDead;
				}
				else {
					unit.OnAfterUnitDead -= OnUnitDead;
				}
			}
		}

		bool IsValidBattleUnit(IBattleUnit battleUnit)
		{
			if (battleUnit == null)
				return false;

			// Non-player units are rejected before the card id is checked.
			if (battleUnit.Team != BattleConstants.Team.Player)
				return false;

			// With a card id set, a unit counts only if its battle character exists and its CharId
			// equals cardId.
			if (cardId != 0) {
				var currentCharacter = battleUnit.GetBattleCharacter();
				return currentCharacter != null && currentCharacter.CharId == cardId;
			}

			return true;
		}

		/// <summary>
		/// Any watched unit's death ends the wait. The unit argument is not inspected because
		/// filtering already happened when the list was built.
		/// </summary>
		void OnUnitDead(IBattleUnit unit)
		{
			if (isUnitDead)
				return;
			isUnitDead = true;
		}
	}
}
