/*
 * Handles a character cut-in stage event by running the controller's result popup phase for this
 * event type and waiting until it ends.
 */
using System.Collections;
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleSceneCharacterStageEventHandler : AbstractStageEventHandler<BattleController>
    {
        public override IEnumerator Execute(IStageEvent stageEvent)
        {
            yield return StartCoroutine(Controller.ShowBattleResultPopupPhase(stageEvent.StageEventType));
            yield break;
        }
    }
}
