/*
 * Fills the help view with the request's help contents. When the request asks for it, clicking a
 * link button in the view also closes the popup.
 */
using BridaFen.Pulse.Presentation.Popups.StandardHelpPopup;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class StandardHelpPopupController : BaseModelPopupController<StandardHelpPopupModel, StandardHelpPopupRequestData>
    {
        [SerializeField]
        private StandardHelpPopupView view;

        public override void Initialize()
        {
            base.Initialize();
            view.UpdateModel(_modelData.helpContents, OnLinkButtonClicked);
        }

        /// <summary>
        /// The view calls this on a link click; with closeOnLinkClicked false the popup stays open.
        /// </summary>
        public void OnLinkButtonClicked()
        {
            if (_modelData.closeOnLinkClicked)
            {
                Close();
            }
        }
    }
}
