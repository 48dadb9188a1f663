/*
 * Sets up one guild text cell in either read-only or editable form. Both public entry points route
 * through a single Initialize that flips the OnOffState and passes everything to the view.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Presentation.Views.Guild;
using BridaFen.Utils;
using UnityEngine;
using UnityEngine.Events;

namespace BridaFen.Pulse.App.Controllers.Guild
{
	public class GuildTextCellController : MonoBehaviour
	{
        [SerializeField]
        GuildTextCellView guildTextView;

        [SerializeField]
        private OnOffState editOnOffStateController;

        public void InitializeInfoText(string title, string description)
        {
            // Info mode passes no placeholder, a limit of (0, 0) and no change callback or
            // transforms.
            Initialize(false, title, description, string.Empty, new Tuple<int, int>(0, 0));
        }

        public void InitializeEditText(string title, string description, string descriptionPlaceHolder, Tuple<int, int> descriptionLimit, UnityAction<string> onTextChange, Transform transformToShift, Transform originalPosition)
        {
            Initialize(true, title, description, descriptionPlaceHolder, descriptionLimit, onTextChange, transformToShift, originalPosition);
        }

        private void Initialize(bool editMode, string title, string description, string descriptionPlaceHolder, Tuple<int, int> descriptionLimit, UnityAction<string> onTextChange = null, Transform transformToShift = null, Transform originalPosition = null)
        {
            // The on-off state is on in info mode and off in edit mode.
            editOnOffStateController.On    = !editMode;
            guildTextView.SetView(editMode, title, description, descriptionPlaceHolder, descriptionLimit, onTextChange, transformToShift, originalPosition);
        }
	}
}
