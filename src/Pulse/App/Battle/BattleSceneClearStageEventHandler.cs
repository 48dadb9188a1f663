/*
 * Handles the clear and fail stage events. It reads the event contents on the general thread pool
 * and polls once a frame until they arrive. It marks the region clear when the result reports a
 * region or world clear, then runs the result popup phase for the event type.
 */
using System.Collections;
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleSceneClearStageEventHandler : AbstractStageEventHandler<BattleController>
    {
        public override IEnumerator Execute(IStageEvent stageEvent)
        {
            bool contentReady = false;
            IClearStageEvent clearStageEvent = null;
            Controller.GeneralThreadPoolService.Run((doneCb) =>
            {
                clearStageEvent = stageEvent.GetContents<ClearStageEvent>();
                contentReady = true;
                doneCb();
                return;
            });
            while (contentReady == false)
            {
                yield return 0;
            }
            if (clearStageEvent.ClearStageResult.RegionCleared || clearStageEvent.ClearStageResult.WorldCleared)
            {
                Controller.SetRegionClear();
            }
            yield return StartCoroutine(Controller.ShowBattleResultPopupPhase(stageEvent.StageEventType));
            yield break;
        }
    }
}
