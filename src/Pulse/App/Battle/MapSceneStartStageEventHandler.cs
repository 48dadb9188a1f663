/*
 * Handles the start stage event in the map scene by finishing at once, without calling anything on
 * its map controller.
 */
using System.Collections;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.App.Battle
{
    public class MapSceneStartStageEventHandler : AbstractStageEventHandler<StageSceneMapController>
    {
        public override IEnumerator Execute(IStageEvent stageEvent)
        {
            yield break;
        }
    }
}
