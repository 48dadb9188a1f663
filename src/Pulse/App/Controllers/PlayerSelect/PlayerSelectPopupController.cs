/*
 * Popup shell for the player picker: it starts the list controller only when request data is
 * present, passes a chosen gamer id to the request's OnSelectItem callback and then closes, and
 * also closes on cancel.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.Models;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectPopupController : BasePopupController<PlayerSelectPopupRequestData>
    {
        [SerializeField] PlayerSelectController controller;

        public override void Initialize()
        {
            if (this._modelData != null)
            {
                this.controller.Initialize(this);
            }
        }

        public void ClickSelectButton(long gamerId)
        {
            if (this._modelData != null
                && this._modelData.OnSelectItem != null)
            {
                // The callback runs before Close, and the popup closes even when no callback was
                // supplied.
                this._modelData.OnSelectItem(gamerId);
            }

            this.Close();
        }

        public void ClickCancelButton()
        {
            this.Close();
        }
    }
}
