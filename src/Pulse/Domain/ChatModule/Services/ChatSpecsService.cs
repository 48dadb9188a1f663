/*
 * Exposes chat settings to callers by forwarding every property read straight to the repository
 * given at construction. It adds no caching, checks or conversion, so each value reflects the
 * key-value and gamer state at the moment it is read.
 */
using BridaFen.Pulse.Domain.ChatModule.Repositories;
using System;
using Zenject;

namespace BridaFen.Pulse.Domain.ChatModule.Services
{
    public class ChatSpecsService : IChatSpecsService
    {
        #region Private members

        private IChatSpecsRepository _chatSpecsRepository;

        #endregion
        #region Constructor

        /// <summary>
        /// A null repository throws ArgumentNullException, so the service cannot exist without a
        /// source and the getters need no null checks.
        /// </summary>
        public ChatSpecsService(IChatSpecsRepository chatSpecsRepository)
        {
            #region Validations

            if (chatSpecsRepository == null)
            {
                throw new ArgumentNullException("chatSpecsRepository == null");
            }

            #endregion

            _chatSpecsRepository = chatSpecsRepository;
        }

        #endregion
        #region Interface methods

        public string ChatAppId
        {
            get { return _chatSpecsRepository.ChatAppId; }
        }

        public string DefaultGeneralChannelUrl
        {
            get { return _chatSpecsRepository.DefaultGeneralChannelUrl; }
        }

        public string Username
        {
            get { return _chatSpecsRepository.Username; }
        }

        public bool UserIsInGuild
        {
            get { return _chatSpecsRepository.UserIsInGuild; }
        }

        public string UserId
        {
            get { return _chatSpecsRepository.UserId; }
        }

        public string GuildChannelUrl
        {
            get { return _chatSpecsRepository.GuildChannelUrl; }
        }

        /// <summary>
        /// True only when the repository sees the "chat_active" setting equal to 1.
        /// </summary>
        public bool IsActive
        {
            get { return _chatSpecsRepository.IsActive; }
        }

        /// <summary>
        /// The three flood values pass through unchanged; the two float ones are whole numbers,
        /// widened from integer settings by the repository.
        /// </summary>
        public int FloodMsgeLimit
        {
            get { return _chatSpecsRepository.FloodMsgeLimit; }
        }

        public float FloodTimeFrameLimit
        {
            get { return _chatSpecsRepository.FloodTimeFrameLimit; }
        }

        public float FloodPenaltyTime
        {
            get { return _chatSpecsRepository.FloodPenaltyTime; }
        }

        #endregion
    }
}
