using BridaFen.Chat.Domain;
using BridaFen.Chat.Domain.Services;
using BridaFen.Chat.Presentation.Popup;
using BridaFen.MVP.Popups.Base;
using UnityEngine;

namespace BridaFen.Chat.App
{
    /// \brief Base class for the chat popup controller.
    public abstract class ChatPopupAbstractController : BasePopupController
    {
        [SerializeField]
        protected ChatPopupModel chatPopupModel;

        /// \brief Reference to the chat provider service.
        private IChatProviderService _chatProviderService;
        protected IChatProviderService chatProviderService
        {
            get
            {
                if (_chatProviderService == null)
                {
                    _chatProviderService = GetChatProviderService();
                }
                return _chatProviderService;
            }
        }

        /// \brief Returns the chat provider service.
        protected abstract IChatProviderService GetChatProviderService();
        
        /// <summary>
        /// Builds the popup data from the shared configuration before passing it to the model.
        /// </summary>
        public override void Initialize()
        {
            // Instantiate new chat popup data.
            ChatPopupData newData = new ChatPopupData();

            // Retrieve config parameters.
            newData.showChannelSelectionElements = chatProviderService.ChatConfiguration.ShowChannelSelectionElements;
            newData.showGuildChatElements = chatProviderService.ChatConfiguration.ShowGuildChatElements;

            // Guild data is filled only when guild elements are shown and the service reports a
            // guild channel; the guild name is a fixed text.
            if (newData.showGuildChatElements && chatProviderService.OnGuildChannel)
            {
                newData.guildName = "guild name";
                newData.isGuildChatActive = true;
            }

            // Initialize the chat popup with the information retrieved from the config.
            chatPopupModel.SetModel(newData);
        }
    }
}
