/*
 * Passes every chat call straight to the repository given to the constructor, adding the stored
 * local-storage service wherever the repository needs one for preferred-channel lookups. It keeps
 * no chat state of its own apart from the configuration captured in Initialize, which only
 * ChatPopupName reads. When the repository is a ChatProviderRepository, a second Initialize
 * replaces the captured configuration here while the repository ignores the call.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Repositories;
using BridaFen.Chat.Domain.Models;
using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.LocalStorage.Services;


namespace BridaFen.Chat.Domain.Services
{

    public class ChatProviderService : IChatProviderService
    {
        private IChatProviderRepository _provider;
        private IChatConfigurationFile _chatConfigurationFile;
        private ILocalStorageService _localStorage;

        public ChatProviderService (IChatProviderRepository chatProviderRepository, ILocalStorageService localStorage)
        {
            _provider = chatProviderRepository;
            _localStorage = localStorage;
        }

        /// <summary>
        /// Reflects the most recent join: true for any channel not found in the public channel
        /// list.
        /// </summary>
        public bool OnGuildChannel
        {
            get { return _provider.OnGuildChannel; }
        }

        // service dumb delegation
        public void Initialize (IChatConfigurationFile chatConfigurationFile, IChatEventHandler handler, Dictionary<string, string> publicChannels)
        {
            _chatConfigurationFile = chatConfigurationFile;
            _provider.Initialize (chatConfigurationFile, handler, publicChannels);
        }

        public IChatConfigurationFile ChatConfiguration 
        { 
            get { return _provider.ChatConfiguration; } 
        }
        
        public List<ChatMessage> prevMessages
        {
            get { return _provider.prevMessages; }
            set { _provider.prevMessages = value; }
        }

        /// <summary>
        /// A null channelUrl makes the repository fall back to the guild, preferred and default
        /// channels in that order.
        /// </summary>
        public void ConnectToChannel (string channelUrl = null)
        {
            _provider.ConnectToChannel (channelUrl, _localStorage);
        }

        /// <summary>
        /// The stored value is what GetPreferredChannel returns, and ConnectToChannel uses it when
        /// neither a channel nor a guild channel is given.
        /// </summary>
        public void SavePreferredChannel (string channelUrl)
        {
            _provider.SavePreferredChannel (channelUrl, _localStorage);
        }

        public string GetPreferredChannel ()
        {
            return _provider.GetPreferredChannel (_localStorage);
        }

        public void Disconnect ()
        {
            _provider.Disconnect ();
        }

        /// <summary>
        /// Pausing also disconnects, and the next join posts no joined message; unpausing lets the
        /// repository reconnect on its own.
        /// </summary>
        public void Pause (bool isPaused)
        {
            _provider.Pause (isPaused);
        }

        /// <summary>
        /// Returns the repository's result. False means nothing was published: the message was
        /// empty, no channel was joined, flood control was active, or the status was not yet
        /// connecting.
        /// </summary>
        public bool Submit (string message, bool filterProfanity = true, ChatMessageExtraData data = null)
        {
            return _provider.Submit (message, filterProfanity, data);
        }

        public void GetPublicChannelList (Action<Dictionary<string,string>> cb)
        {
            _provider.GetPublicChannelList (cb);
        }

        /// <summary>
        /// If the repository is already connected, the subscriber processes the retrieved messages
        /// immediately.
        /// </summary>
        public void SubscribeChatMessageListController (ChatMessageListSubscriber cmlc)
        {
            _provider.SubscribeChatMessageListController (cmlc);
        }
        
        public void UnsubscribeChatMessageListController (ChatMessageListSubscriber cmlc)
        {
            _provider.UnsubscribeChatMessageListController (cmlc);
        }

        public bool IsUninitialized ()
        {
            return _provider.IsUninitialized ();
        }

        public bool IsUserConnected ()
        {
            return _provider.IsUserConnected ();
        }
        
        /// <summary>
        /// Reads the configuration captured by this service's Initialize rather than the
        /// repository's ChatConfiguration, so it has no value before Initialize runs.
        /// </summary>
        public string ChatPopupName 
        { 
            get { return _chatConfigurationFile.ChatPopupName; } 
        }
        
        public ChatChannel CurrentChannel
        {
            get { return _provider.CurrentChannel; }
        }
        
        public void SubscribeChatConnectionController (ChatConnectionSubscriber ccs)
        {
            _provider.SubscribeChatConnectionController (ccs);
        }
        
        public void UnsubscribeChatConnectionController (ChatConnectionSubscriber ccs)
        {
            _provider.UnsubscribeChatConnectionController (ccs);
        }

        public void SubscribeChatConnectionErrorController (ChatConnectionSubscriber ccs)
        {
            _provider.SubscribeChatConnectionErrorController (ccs); 
        }
        
        public void UnsubscribeChatConnectionErrorController (ChatConnectionSubscriber ccs)
        {
            _provider.UnsubscribeChatConnectionErrorController (ccs);    
        }
        
        public void SubscribeFloodProtectionController (ChatFloodControlSubscriber cfcs)
        {
            _provider.SubscribeFloodProtectionController (cfcs);
        }
        
        public void UnsubscribeFloodProtectionController (ChatFloodControlSubscriber cfcs)
        {
            _provider.UnsubscribeFloodProtectionController (cfcs);
        }
    }
}
