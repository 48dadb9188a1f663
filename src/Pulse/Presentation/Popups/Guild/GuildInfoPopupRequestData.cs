/*
 * A request for a guild info popup: the guild id plus accept and cancel callbacks, all set once in
 * the constructor and read-only afterward.
 */
using System;

namespace BridaFen.Pulse.Presentation.Popups.Guild
{
    public class GuildInfoPopupRequestData
    {
        public long GuildId { get; private set; }
        public Action AcceptCallback { get; private set; }
        public Action CancelCallback { get; private set; }

        public GuildInfoPopupRequestData(long guildId, Action acceptCallback, Action cancelCallback)
        {
            GuildId = guildId;
            AcceptCallback = acceptCallback;
            CancelCallback = cancelCallback;
        }
    }
}
