/*
 * Supplies chat configuration and current-player details by reading the key-value service and the
 * gamer service on every property access. Nothing is cached, so each read reflects whatever those
 * services return at that moment. The key-value settings give the app id, the default channel, the
 * on/off switch and the flood limits. The gamer service gives the player's name, id, guild
 * membership and guild channel.
 */
using BridaFen.Pulse.Domain.ChatModule.Repositories;
using System;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using Zenject;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.Domain.ChatModule.Repositories
{
    public class ChatSpecsRepository : IChatSpecsRepository
    {
        #region Private members

        [Inject]
        private IKeyValueService _keyValueService;
        [Inject]
        private IGamerService _gamerService;

        #endregion
        #region Constructor

        /// <summary>
        /// Both services are required; a null one throws ArgumentNullException, so the getters
        /// below can call them without null checks.
        /// </summary>
        public ChatSpecsRepository(IKeyValueService keyValueService, IGamerService gamerService)
        {
            #region Validations

            if(keyValueService == null)
            {
                throw new ArgumentNullException("keyValueService = null");
            }
            if(gamerService == null)
            {
                throw new ArgumentNullException("gamerService = null");
            }

            #endregion
            _keyValueService = keyValueService;
            _gamerService = gamerService;
        }

        #endregion
        #region Interface methods

        public string ChatAppId
        {
            get { return _keyValueService.GetStringValue("chat_production_app_id"); }
        }
        public string DefaultGeneralChannelUrl
        {
            get { return _keyValueService.GetStringValue("chat_production_channel_id"); }
        }
        public string Username
        {
            // The current gamer is fetched again on each call, so the name, id and guild state
            // follow whichever gamer is current when read.
            get { return _gamerService.GetCurrentGamer().Nickname; }
        }
        public string UserId
        {
            get { return _gamerService.GetCurrentGamer().Id.ToString(); }
        }
        public string GuildChannelUrl
        {
            get { return _gamerService.GetGamerChat().GetGuildUrl(); }
        }
        public bool UserIsInGuild
        {
            get { return _gamerService.GetCurrentGamer().IsInGuild; }
        }
        public bool IsActive
        {
            // Chat counts as active only when "chat_active" is exactly 1; any other number, such
            // as 0, 2 or -1, reads as inactive.
            get { return _keyValueService.GetIntValue("chat_active") == 1; }
        }
        public int FloodMsgeLimit
        {
            get { return _keyValueService.GetIntValue("chat_rate_limiting_message_threshold"); }
        }
        public float FloodTimeFrameLimit
        {
            // The integer setting is widened to float on return, so a stored 30 comes back as 30f
            // and never carries a fraction.
            get { return _keyValueService.GetIntValue("chat_rate_limiting_time_threshold"); }
        }
        public float FloodPenaltyTime
        {
            get { return _keyValueService.GetIntValue("chat_rate_limiting_penalty_time"); }
        }

        #endregion
    }
}
