/*
 * Carries the callback that receives the chosen gamer id when the player picker confirms a
 * selection.
 */
using System;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectPopupRequestData
    {
        public PlayerSelectPopupRequestData(Action<long> onSelectItem)
        {
            this.OnSelectItem = onSelectItem;
        }

        public Action<long> OnSelectItem { get; private set; }
    }
}
