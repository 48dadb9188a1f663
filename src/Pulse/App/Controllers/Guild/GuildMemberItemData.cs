/*
 * Row model shared by divider and member cells; CellType decides whether DividerTitle or
 * GuildMember is used, and the list delegate fills in Size.
 */
using System;
using BridaFen.GuildModule.Models;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildMemberItemData
    {
        public Action<GuildMemberItemData> ClickOnItemEvent;

        public GuildMemberListController.CellType CellType { get; set; }
        public string DividerTitle { get; set; }
        public IGuildMember GuildMember { get; set; }

        public float Size { get; set; }

        public void TriggerClickEvent()
        {
            if (ClickOnItemEvent != null)
            {
                ClickOnItemEvent(this);
            }
        }
    }
}
