/*
 * Holds the parts of one difficulty tab. Id is the difficulty id it stands for, set by the tab
 * loader when it builds the tabs.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Localizaton;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.StageMapControllers
{
    public class DifficultySwitchTabView : MonoBehaviour
    {
        public long Id { get; set; }
        public MultiTransitionButton button;
        public LocalizationController nameText;
        public Image bgImage;
        public Button lockButton;
        public ButtonOnOffState lockButtonState;
        public Image lockImage;
    }
}
