/*
 * Forwards normal, broadcast and system messages alike to the inherited MessageArrived delegate,
 * ignoring any exception argument, and lets callers fire the inherited ClearContent delegate; each
 * call is skipped when no subscriber is attached.
 */
using System;
using BridaFen.Chat.Domain;
using BridaFen.Chat.Domain.Models;

namespace BridaFen.Chat.BasicChat.Domain
{
	internal class BasicChatEventHandler : ChatEventHandler
	{
		public BasicChatEventHandler()
		{

		}

		override public void OnMessageReceived(ChatMessage msge)
		{
			if(MessageArrived != null)
				MessageArrived(msge);
		}

		override public void OnBroadcastMessageReceived(ChatMessage msge, Exception e)
		{
			if(MessageArrived != null)
				MessageArrived(msge);
		}

		override public void OnSystemMessageReceived(ChatMessage msge, Exception e)
		{
			if(MessageArrived != null)
				MessageArrived(msge);
		}

		public void ClearChatContent()
		{
			if(ClearContent != null)
				ClearContent();
		}
	}
}
