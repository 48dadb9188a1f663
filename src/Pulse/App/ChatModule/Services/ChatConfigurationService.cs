/*
 * Builds a chat configuration from the chat specs service on the first GetConfiguration call and
 * caches it. Whenever the guild service reports a guild update, it rewrites the cached
 * configuration's guild settings. Until the cache is filled, RefreshChat does nothing, so guild
 * updates have no effect before the first GetConfiguration. The userId given to that first call is
 * the one built into the cache, and later calls return the same object whatever id they pass.
 */
using BridaFen.Chat.Domain;
using BridaFen.Chat.Domain.Services;
using BridaFen.Pulse.App.Common.Constants;
using BridaFen.Pulse.Domain.ChatModule.Services;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.GuildModule.Models;

namespace BridaFen.Pulse.App.ChatModule.Services
{
    public class ChatConfigurationService : IChatConfigurationService
    {
        private IChatSpecsService _chatSpecsService;
        private IChatProviderService _chatProviderService;
        private IPulseGuildService _pulseGuildService;
        private IGamerService _gamerService;

        /// <summary>
        /// Null until the first GetConfiguration call, then shared by GetConfiguration and
        /// RefreshChat.
        /// </summary>
        private ChatConfigurationFile config;

        public ChatConfigurationService(IChatSpecsService _chatSpecsService, IChatProviderService _chatProviderService, IPulseGuildService _pulseGuildService, IGamerService _gamerService)
        {
            this._chatSpecsService = _chatSpecsService;
            this._chatProviderService = _chatProviderService;
            this._pulseGuildService = _pulseGuildService;
            this._gamerService = _gamerService;

            // The guild argument the event passes is not read by the handler.
            _pulseGuildService.OnGuildUpdated += RefreshChat;
        }

        private void RefreshChat(IGuild guild)
        {
            if (config != null)
            {
                // Reapplies guild settings from the current membership flag, then sets the guild
                // channel URL from the gamer's chat data, and asks the provider to connect with a
                // null channel argument.
                config.ConfigureGuildChat(_chatSpecsService.UserIsInGuild, _chatSpecsService.UserIsInGuild);
                config.ConfigureGuildChat(_gamerService.GetGamerChat().GetGuildUrl(), _chatSpecsService.UserIsInGuild);
                _chatProviderService.ConnectToChannel(null);
            }
        }

        public IChatConfigurationFile GetConfiguration(string userId)
        {
            if (config == null)
            {
                config = InitializeConfiguration(userId);
            }

            return config;
        }

        private ChatConfigurationFile InitializeConfiguration(string userId)
        {
            var appId = _chatSpecsService.ChatAppId;
            var generalUrl = _chatSpecsService.DefaultGeneralChannelUrl;
            var username = _chatSpecsService.Username;
            // "ChatPopup" and false are fixed constructor arguments. The user id here comes from
            // the caller, while ConfigureUserId below sets the id held by the specs service.
            ChatConfigurationFile result = new ChatConfigurationFile(appId, username, userId, generalUrl, "ChatPopup", false);
            result.ConfigureUserId(_chatSpecsService.UserId);

            bool alowdGuildChat = true;
            result.ConfigureGuildChat(_chatSpecsService.GuildChannelUrl, alowdGuildChat);

            bool allowChannelSelection = true;
            result.ConfigureChannelSelection(allowChannelSelection);

            // Guild visibility and guild direct messages both follow membership, so a user outside
            // a guild gets false for both.
            bool showGuild = _chatSpecsService.UserIsInGuild;
            bool showDMForGuild = showGuild;
            result.ConfigureGuildChat(showGuild, showDMForGuild);

            int floodMsgeLimit = _chatSpecsService.FloodMsgeLimit;
            float floodMsgTimeFrameLimit = _chatSpecsService.FloodTimeFrameLimit;
            float floodPenaltyTime = _chatSpecsService.FloodPenaltyTime;
            // The message limit, time window and penalty time are taken straight from the specs
            // service.
            result.SetFloodControl(floodMsgeLimit, floodMsgTimeFrameLimit, floodPenaltyTime);
            return result;
        }


    }
}
