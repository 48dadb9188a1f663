/*
 * Passes the requested stage info to the star-conditions and waves-info child controllers as soon
 * as the request model is set.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.StageInfo;
using BridaFen.Pulse.Presentation.Popups.StageInfo;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class StageInfoPopupController : BaseModelPopupController<StageInfoPopupModel, StageInfoPopupRequestData>
    {
        [SerializeField]
        private StarConditionsController starConditionsController;
        [SerializeField]
        private WavesInfoController wavesInfoController;

        public override void SetRequestModel(IPopupRequestModel model)
        {
            // The base call must run first so that _modelData holds the new request before its
            // stageInfo is read.
            base.SetRequestModel(model);

            starConditionsController.StageInfo = _modelData.stageInfo;
            wavesInfoController.StageInfo = _modelData.stageInfo;
        }
    }
}
