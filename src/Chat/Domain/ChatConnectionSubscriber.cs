using BridaFen.Chat.App;

namespace BridaFen.Chat.Domain
{
	/// \brief Chat connection subscriber class.
	public class ChatConnectionSubscriber
	{
		public delegate void OnChannelConnectionHandling(ChatChannel c);
		public OnChannelConnectionHandling ChannelConnectionDelegate;

		public delegate void OnChannelConnectionErrorHandling();
		public OnChannelConnectionErrorHandling ChannelConnectionErrorDelegate;

		public ChatConnectionSubscriber()
		{
		}

		/// \brief Method called when the chat has connected to a channel.
		/// \param c The chat channel connected.
		/// \return void
		public void ProcessChatConnection(ChatChannel c)
		{
			// Invoked with no null check, so calling it before ChannelConnectionDelegate is
			// assigned throws.
			ChannelConnectionDelegate(c);
		}
		
		/// \brief Method called when the chat has not been possible to connect.
		/// \return void
		public void ProcessChatConnectionError()
		{
			// Throws if no error handler has been assigned.
			ChannelConnectionErrorDelegate();
		}
	}
}
