/*
 * Unranked PVP strategy, also used for direct battles, that inherits all shared PVP behaviour and
 * only selects the animated unranked result phase.
 */
using System.Collections;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.App.Battle
{
    public class UnrankedPvpBattleControllerStrategy : PvpBattleControllerStrategy
    {
        public override IEnumerator InitBattleResultPhase(StageConstants.StageEventType eventType)
        {
            return battleController.CurrentBattleResultPopupController.InitPvpUnrankedPhase(animated: true);
        }
    }
}
