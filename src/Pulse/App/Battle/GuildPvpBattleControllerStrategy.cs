/*
 * Guild war PVP strategy that keeps all shared PVP behaviour but exits back to the guild war scene
 * instead of battle preparation, and uses the war phase of the result popup.
 */
using System.Collections;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.App.Battle
{
    public class GuildPvpBattleControllerStrategy : PvpBattleControllerStrategy
    {
        /// <summary>
        /// Reached from the shared PVP ExitBattle once the battle state refresh succeeds, for every
        /// final action except Hint.
        /// </summary>
        protected override void GoToBattlePrep()
        {
            battleController.ScreenNavigationService.PopUntil(
                "GuildWarScene",
                LoadingType.FullScreen
            );
        }
        public override IEnumerator InitBattleResultPhase(StageConstants.StageEventType eventType)
        {
            return battleController.CurrentBattleResultPopupController.InitPvpWarPhase(animated: true);
        }
    }
}
