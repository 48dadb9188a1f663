/*
 * Scene-level controller for the vessel info popup. After the base initialization, it passes the
 * popup's _modelData to the inner VesselInfoPopupController.
 */
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.Presentation.Popups.VesselInfo;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Popups.VesselInfoPopup
{
    /// <summary>
    /// Represents popup view for Vessel InfoPopup.
    /// </summary>
    public class VesselInfoPopupSceneController : BaseModelPopupController<VesselInfoPopupModel, VesselInfoPopupRequestData>
    {
        [SerializeField] private VesselInfoPopupController popupController;

        public override void Initialize()
        {
            base.Initialize();
            // base.Initialize runs first, so the inner controller gets _modelData as the base
            // leaves it.
            popupController.Initialize(_modelData);
        }
    }
}
