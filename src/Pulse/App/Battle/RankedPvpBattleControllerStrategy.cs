/*
 * Ranked PVP strategy that inherits all shared PVP behaviour and only selects the animated ranked
 * phase of the result popup.
 */
using System.Collections;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.App.Battle
{
    public class RankedPvpBattleControllerStrategy : PvpBattleControllerStrategy
    {
        public override IEnumerator InitBattleResultPhase(StageConstants.StageEventType eventType)
        {
            return battleController.CurrentBattleResultPopupController.InitPvpRankedPhase(animated: true);
        }
    }
}
