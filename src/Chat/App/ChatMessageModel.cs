/*
 * Wraps one ChatMessage for display and raises this model's event each time a message is set, so
 * listeners can redraw it. Its accessors read the wrapped message directly and derive flags from
 * its optional payload, where a non-empty payload string marks that kind of extra data and a
 * filled no-sender field hides the sender. Every accessor other than IsEmpty and ChatMessage reads
 * the wrapped message, so SetModel must come first.
 */
using BridaFen.Chat.Domain.Models;
using BridaFen.Chat.Presentation.Popup;
using BridaFen.MVP.Common;

namespace BridaFen.Chat.App
{
	public class ChatMessageModel : MonoEventModel<ChatMessageModel>
	{
		/// <summary>
		/// Values are distinct powers of two so kinds combine with bitwise or; for example a link
		/// and a colour give 1 | 2 = 3.
		/// </summary>
		[System.Flags]
		public enum MessageExtraDataType
		{
			NONE	= 0,
			ACTION_LINK = 1,
			COLOR = 2,
			ACTION_SCENE = 4,
			NO_SENDER = 8,
			FORMAT_ARGS = 16
		}

		override public bool IsEmpty { get { return (_model == null); } }

		private ChatMessage _model;
		private MessageExtraDataType _extraDataType;

		public void SetModel(ChatMessage wMessageModel)
		{
			_model = wMessageModel;

			// Listeners are notified only after the new message is stored, so they read the new
			// values.
			RaiseEvent(this);
		}
		
		public ChatMessage ChatMessage { get { return _model; }}

		public string Sender
		{
			get
			{
				// Hidden senders read as empty, and the setter below drops writes, leaving the
				// stored sender unchanged.
				if (HasNoSender)
					return string.Empty;
				return _model.Sender;
			}
			set
			{
				if (HasNoSender)
					return;
				_model.Sender = value;
			}
		}
		
		public string Message
		{
			get { return _model.Message; }
			set { _model.Message = value; }
		}

		public MessageExtraDataType ExtraDataType
		{
			get
			{
				// Flags are rebuilt from the current payload each time they are read.
				_extraDataType = MessageExtraDataType.NONE;
				if (HasExtraData)
				{
					if (!string.IsNullOrEmpty(LinkExtraData))
						_extraDataType |= MessageExtraDataType.ACTION_LINK;

					if (!string.IsNullOrEmpty(ColorExtraData))
						_extraDataType |= MessageExtraDataType.COLOR;

					// Any non-empty value sets this flag, whatever its text.
					if (!string.IsNullOrEmpty(NoSenderExtraData))
						_extraDataType |= MessageExtraDataType.NO_SENDER;

					if (!string.IsNullOrEmpty(FormatArgsExtraData))
						_extraDataType |= MessageExtraDataType.FORMAT_ARGS;
				}
				else
					_extraDataType = MessageExtraDataType.NONE;

				return _extraDataType;
			}
		}

		public bool HasNoSender
		{
			get { return ((ExtraDataType & MessageExtraDataType.NO_SENDER) == MessageExtraDataType.NO_SENDER); }
		}

		public bool IsExtraDataLinkAction
		{
			get { return !string.IsNullOrEmpty(LinkExtraData); }
		}

		public bool HasExtraDataColor
		{
			get { return !string.IsNullOrEmpty(ColorExtraData); }
		}

		public bool IsExtraDataSceneAction
		{
			get { return !string.IsNullOrEmpty(SceneExtraData); }
		}

		public bool HasExtraDataFormatArgs
		{
			get { return !string.IsNullOrEmpty(FormatArgsExtraData); }
		}

		public string LinkExtraData
		{
			get { return GetMsgeData(MessageExtraDataType.ACTION_LINK); }
		}
		
		public string ColorExtraData
		{
			get { return GetMsgeData(MessageExtraDataType.COLOR); }
		}

		public string NoSenderExtraData
		{
			get { return GetMsgeData(MessageExtraDataType.NO_SENDER); }
		}

		public string SceneExtraData
		{
			get { return GetMsgeData(MessageExtraDataType.ACTION_SCENE); }
		}

		public string FormatArgsExtraData
		{
			get { return GetMsgeData(MessageExtraDataType.FORMAT_ARGS); }
		}

		private string GetMsgeData(MessageExtraDataType dataType)
		{
			ChatMessageExtraData e = _model.Payload;
			// Without a payload every extra-data accessor yields null, which the Has and Is
			// properties treat as absent.
			if (e == null)
				return null;

			switch(dataType)
			{
			case MessageExtraDataType.ACTION_LINK:
				return e.ActionLink;
			case MessageExtraDataType.COLOR:
				return e.Color;
			case MessageExtraDataType.ACTION_SCENE:
				return e.ActionScene;
			case MessageExtraDataType.NO_SENDER:
				return e.NoSender;
			case MessageExtraDataType.FORMAT_ARGS:
				return e.FormatArgs;
			default:
				// NONE or a combined flag value matches no case and yields an empty string.
				return string.Empty;
			}
		}

		public bool HasExtraData { get { return (_model.Payload != null); } }
		
		public bool isRegularMessage()
		{
			return false;
		}

		/// <summary>
		/// For example a stored 90 becomes 90000.
		/// </summary>
		public long TimeStamp { get { return 1000 * _model.Timestamp; } } //The SDKs expect milliseconds, but the ChatMessage class uses seconds.
	}
}
