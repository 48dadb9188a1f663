/*
 * Carries the single stage info object shown by the stage info popup.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.StageInfo
{
    public class StageInfoPopupRequestData
    {
        public IStageInfo stageInfo;

        public StageInfoPopupRequestData(IStageInfo stageInfo)
        {
            this.stageInfo = stageInfo;
        }
    }
}
