/*
 * Creates editable guilds for the two editing cases: wrapping an existing guild, or a blank guild
 * whose maximum member count comes from the key-value service under "max_guild_size". Each method
 * checks its argument first, so a null input fails here with an ArgumentNullException before any
 * guild is built.
 */
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.Pulse.Domain.GuildModule;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using System;

namespace BridaFen.Pulse.Domain.GuildModule.Factories
{
    public class PulseGuildFactory : IPulseGuildFactory
    {
        private IKeyValueService _keyValueService;

        public PulseGuildFactory(IKeyValueService keyValueService)
        {
            _keyValueService = keyValueService;
        }

        public IEditableGuild GetEditableGuild(IGuild guild)
        {
            if (guild == null)
            {
                throw new ArgumentNullException("guild == null");
            }

            return new EditableGuild(guild);
        }

        public IEditableGuild GetEmptyEditableGuild(IGuildIcon guildIcon)
        {
            if (guildIcon == null)
            {
                throw new ArgumentNullException("guildIcon == null");
            }
            // This is read on each call, so every blank guild uses the value held by the service
            // at that time.
            int initialMaxGuildSize = this._keyValueService.GetIntValue("max_guild_size");

            return new EditableGuild(guildIcon,initialMaxGuildSize);
        }
    }
}
