/*
 * Handles a stage event in the battle preparation scene by telling its controller to go to the
 * battle scene, then finishing at once.
 */
using System.Collections;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.App.Battle
{
    public class BattlePrepSceneBattleStageEventHandler : AbstractStageEventHandler<BattlePrepSceneController>
    {
        public override IEnumerator Execute(IStageEvent stageEvent)
        {
            Controller.GoToBattleScene();
            yield break;
        }
    }
}
