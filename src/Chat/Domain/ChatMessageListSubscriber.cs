using BridaFen.Chat.Domain.Models;

namespace BridaFen.Chat.Domain
{
	/// \brief Chat message list subscriber.
	/// \remarks This object is subscribed from the presentation side.
	/// 		 When an event in the chat service is triggered, the corresponding method in the chat message list controller is called,
	/// 		 thanks to the delegate methods introduced in here.
	public class ChatMessageListSubscriber
	{
		public delegate void OnChatClearContent();
		public OnChatClearContent ClearContentDelegate;
		
		public delegate void OnChatConnectAttempt();
		public OnChatConnectAttempt ConnectAttemptDelegate;
		
		public delegate void OnChatMessageReceivedEvent(ChatMessage message);
		public OnChatMessageReceivedEvent MessageArrivedDelegate;
		
		public delegate void OnConnectionError();
		public OnConnectionError ConnectionErrorDelegate;
		
		public delegate void OnConnectionErrorRecovery();
		public OnConnectionErrorRecovery ConnectionErrorRecoveryDelegate;
		
		public delegate void OnMessagesRetrievedHandling();
		public OnMessagesRetrievedHandling MessagesRetrievedDelegate;

		public ChatMessageListSubscriber()
		{
		}

		/// \brief Method called when this subscriber need to retrieve the old messages.
		/// \return Void.
		public void ProcessRetrievedMessages()
		{
			if (MessagesRetrievedDelegate != null)
				MessagesRetrievedDelegate();
		}

		/// \brief Method called when the chat content must be cleared.
		/// \return Void.
		public void ClearContent()
		{
			if (ClearContentDelegate != null)
				ClearContentDelegate();
		}
		
		/// \brief Method called when an attempt to connect the chat is about to be performed.
		/// \return Void.
		public void ConnectAttempt()
		{
			if (ConnectAttemptDelegate != null)
				ConnectAttemptDelegate();
		}

		/// \brief Method called when there is an internet connection error.
		/// \return Void.
		public void ConnectionError()
		{
			if (ConnectionErrorDelegate != null)
				ConnectionErrorDelegate();
		}
		
		/// \brief Method called when the internet connection has been restablished after an error.
		/// \return Void.
		public void ConnectionErrorRecovery()
		{
			if (ConnectionErrorRecoveryDelegate != null)
				ConnectionErrorRecoveryDelegate();
		}
		
		/// \brief Method called when a new message has been added to the chat.
		/// \param chatMessage The chat message which has been added.
		/// \return Void.
		public void AddNewMsge(ChatMessage chatMessage)
		{
			if (MessageArrivedDelegate != null)
				MessageArrivedDelegate(chatMessage);
		}
	}
}
