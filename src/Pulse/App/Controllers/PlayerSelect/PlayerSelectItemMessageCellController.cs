/*
 * Scroll list cell that writes a message row's text straight into its UI Text component.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectItemMessageCellController : EnhancedScrollerCellView
    {
        [SerializeField] Text message;

        public void SetData(string text)
        {
            this.message.text = text;
        }
    }
}
