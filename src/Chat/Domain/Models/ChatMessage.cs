using Newtonsoft.Json;
using BridaFen.Supernova.Client;
using System;

namespace BridaFen.Chat.Domain.Models
{
	/// \brief Chat message model.
	/// \remarks This class contains the Json response from the chat providers.
	public class ChatMessage
    {
		// Types.
		public enum MessageType
		{
			Chat,
			Notification,
			Announcement,
            UgsRaid,
            UgsRevenge,
		}

		/// \brief Construct of the class.
        /// \remarks It initializes the sender, message and payload.
        public ChatMessage()
        {
			Sender = string.Empty;
			Message = string.Empty;
            Payload = null;
            // Timestamp is in seconds of server Unix time; ChatMessageModel converts it to
            // milliseconds.
            Timestamp = ServerTime.CurrentServerUnixTime;
        }

		/// \brief Construct of the class.
		/// \param sender A string containing the chat message sender.
		/// \param message A string containing the chat message.
		/// \param payload The chat message extra data.
		/// \remarks It initializes the sender, message and payload.
		public ChatMessage(string sender, string message, ChatMessageExtraData payload)
		{
			Sender = sender;
			Message = message;
            Payload = payload;
            Timestamp = ServerTime.CurrentServerUnixTime;
		}

        // Properties.
		/// \brief Json Property.
		[JsonProperty("sender")]
        public string Sender { get; set; }

		/// \brief Json Property.
		[JsonProperty("message")]
		public string Message { get; set; }

		/// \brief Json Property.
		[JsonProperty("payload")]
		public string PayloadString
		{
			get
			{
				return JsonConvert.SerializeObject(Payload);
			}
			set
			{
                // Null or empty text gives a null payload; malformed JSON throws from the
                // deserializer.
                Payload = (!string.IsNullOrEmpty(value)) ? JsonConvert.DeserializeObject<ChatMessageExtraData>(value) : null;
			}
		}
		
		/// <summary>
		/// Excluded from JSON so the payload is written only once, through PayloadString.
		/// </summary>
		[JsonIgnore]
		public ChatMessageExtraData Payload
		{
			get;
			private set;
		}
        
        /// \brief Json Property.
		[JsonProperty("timeStamp")]
        public long Timestamp { get; set; }

		/// \brief Json Property.
		[JsonProperty("type")]
        public MessageType Type { get; set; }

		public bool IsAnnouncement { get { return Type == MessageType.Announcement; }}

		public bool IsNotification { get { return Type == MessageType.Notification; }}
		public bool IsChat { get {return Type == MessageType.Chat;}}
	}

	/// \brief Chat message data class.
	/// \remarks This class contains the Json response for the chat payload.
	public class ChatMessageExtraData
	{
		public ChatMessageExtraData()
		{
			// Defaults to empty strings, which every IsNullOrEmpty check treats the same as
			// absent.
			ActionLink = string.Empty;
			Color = string.Empty;
			ActionScene = string.Empty;
			NoSender = string.Empty;
			FormatArgs = string.Empty;
		}

		public ChatMessageExtraData(string actionLink, string color, string actionScene, string noSender, string formatArgs)
		{
			ActionLink = actionLink;
			Color = color;
			ActionScene = actionScene;
			NoSender = noSender;
			FormatArgs = formatArgs;
		}

		// Properties.
		/// \brief Json Property.
		[JsonProperty("ACTION_LINK")]
		public string ActionLink { get; set; }
		
		/// \brief Json Property.
		[JsonProperty("COLOR")]
		public string Color { get; set; }
		
		/// \brief Json Property.
		[JsonProperty("ACTION_SCENE")]
		public string ActionScene { get; set; }

		/// \brief Json Property.
		[JsonProperty("NO_SENDER")]
		public string NoSender { get; set; }

		/// <summary>
		/// These names match the extra-data flag names used by ChatMessageModel.
		/// </summary>
		[JsonProperty("FORMAT_ARGS")]
		public string FormatArgs { get; set; }
	}
}
