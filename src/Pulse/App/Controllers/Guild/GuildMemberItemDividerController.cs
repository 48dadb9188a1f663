/*
 * Divider cell that stores its section title and raises DataUpdateEvent so a listener can redraw
 * it after each SetData.
 */
using EnhancedUI.EnhancedScroller;
using System;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildMemberItemDividerController : EnhancedScrollerCellView
    {
        public Action DataUpdateEvent;

        public string Data { get; private set; }

        public void SetData(string data)
        {
            Data = data;
            if (DataUpdateEvent != null)
            {
                DataUpdateEvent();
            }
        }
    }
}
