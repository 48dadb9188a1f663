/*
 * Connects a chat channel UI element to the injected chat provider by returning it from the base
 * class's provider hook.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Services;
using Zenject;

namespace BridaFen.Pulse.App.UIControllers.Chat
{
    public class ChatChannelController : ChatChannelElementAbstractController
    {
        [Inject]
        private IChatProviderService _chatProviderService;

        public ChatChannelController() {}

        protected override IChatProviderService GetChatProviderService()
        {
            return _chatProviderService;
        }
    }
}
