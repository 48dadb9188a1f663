/*
 * Waits for the opponent's move. On entry it enables the pause button, clears the received flag
 * and caches the enemy deck controller. Each frame it polls until the battle service reports both
 * sides in sync. Then, once, it takes the opponent's last selection and skill choice. If that unit
 * is in the enemy hand, it arms the skill, shows its face and puts it on the pre-board before
 * ending the phase.
 */
using UnityEngine;
using DG.Tweening;
using BridaFen.Pulse.App.Battle;

namespace BridaFen.Pulse.App.Controllers
{
	public class WaitForOpponentPhase : BattlePreparationPhase
	{
		public bool HasReceivedOpponentAction { get; set; }

        private BattleDeckController deckController;

        public override void OnEnterPhase()
		{
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: OnEnterPhase WaitForOpponentPhase");

            Controller.SetPauseButtonState(true);

			// Cleared on each entry so the sync check can fire again this round.
			HasReceivedOpponentAction = false;

            deckController = Controller.GetDeckController(Domain.BattleModule.Constants.BattleConstants.Team.Enemy);
        }

        public override void OnUpdate()
		{
			// Setting the flag first makes the handling run only once per entry. When the battle
			// has been force-finished, the flag is still set but no selection is applied.
			if (!HasReceivedOpponentAction && Controller.BattleService.ArePlayerAndEnemyInSync())
			{
				HasReceivedOpponentAction = true;

                if (!Controller.IsBattleFinishedForced())
                {
                    OnEnemySelection();
                }
            }
		}

		public void OnEnemySelection()
		{
			int selectedUnit = Controller.BattleService.GetLastOpponentSelection();
            bool skillArmed = Controller.BattleService.GetLastOpponentSkillSelection();
            
			Controller.ErrorReporterService.ReportMessage("> BattleHandler: WaitForOpponentPhase OnEnemySelection " + selectedUnit);
            // An id not found in the enemy hand skips placement, but EndPhase still runs.
            if (deckController.HandBattleUnits.ContainsKey(selectedUnit))
            {
                bool bestQualityGraphics = Controller.BestQualityGraphics;
                var battleUnit = deckController.HandBattleUnits[selectedUnit];
                battleUnit.SkillArmed = skillArmed;
                battleUnit.ShowFaceRepresentation(bestQualityGraphics);
                AddToPreBoard(deckController, battleUnit);
            }
				
			EndPhase();
		}
    }
}
