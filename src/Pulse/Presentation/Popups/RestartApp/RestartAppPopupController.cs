/*
 * Shows a restart notice whose title and description come from the request data, and quits the
 * application through ApplicationQuitController when Accept is called.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Common;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.RestartApp
{
    public class RestartAppPopupController : BasePopupController<RestartAppPopupRequestData>
    {
        [SerializeField]
        private Text _title;

        [SerializeField]
        private Text _description;

        /// <summary>
        /// Reads _modelData from the base class, so the request data must already be assigned
        /// before this runs.
        /// </summary>
        public override void Initialize()
        {
            _title.text = _modelData.Title;
            _description.text = _modelData.Description;
        }

        public void Accept()
        {
            ApplicationQuitController.QuitApplication();
        }

        public override void HandleBackButton(out bool handled)
        {
            // prevent hardware back button
            handled = true;
        }
    }
}
