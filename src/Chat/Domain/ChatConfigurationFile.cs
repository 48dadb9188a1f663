/*
 * Holds the chat settings an app supplies: identity, channel URLs, popup scene name, guild and
 * channel-selection display switches, and flood-control limits. The constructor sets identity and
 * the general channel, and the Configure and Set methods fill in the rest afterwards in any order.
 * Settings that are never set keep their defaults, such as the user name "User", empty URLs and
 * zero flood limits. DefaultChannelUrl combines the guild settings with the general URL to pick
 * the channel to open.
 */
using BridaFen.Chat.Domain;

namespace BridaFen.Chat.Domain
{
	public class ChatConfigurationFile : IChatConfigurationFile
	{
		private bool _DEBUG;

		private string _appId = string.Empty;
		private string _userId = string.Empty;
		private string _generalChannelUrl = string.Empty;

		private string _userName = "User";
		private string _chatPopupName = "BasicChatPopup";

		private string _guildChannelUrl = string.Empty;
		private bool _guildChannelAsDefault = false;

		private bool _userIsInGuild = false;
		private bool _showGuildChatElements = false;
		private bool _showChannelSelectionElements = false;

		private int _floodMsgeLimit = 0;
		private float _floodTimeFrameLimit = 0;
		private float _floodPenaltyTime = 0;
		
		// APIs.
		public ChatConfigurationFile(string appId, string userName, string userId, string generalChannelUrl, string chatPopupSceneName = null, bool debug = false) // You can specify your own popup scene
		{
			_appId = appId;
			_userName = userName;
			_userId = userId;
			_generalChannelUrl = generalChannelUrl;

			// A null scene name keeps the built-in popup name; an empty string replaces it.
			_chatPopupName = chatPopupSceneName ?? _chatPopupName;

			_DEBUG = debug;
		}
		
		/// <summary>
		/// Passing no URL sets the guild URL to null, not empty, which DefaultChannelUrl treats
		/// like empty and so falls back to the general channel.
		/// </summary>
		public void ConfigureGuildChat(string guildChannelUrl = null, bool guildChannelAsDefault = true)
		{
			_guildChannelAsDefault = guildChannelAsDefault;
			_guildChannelUrl = guildChannelUrl;
		}

		// Properties.
		public bool DEBUG { get { return this._DEBUG; } }

		public string AppId { get { return this._appId; } }
		
		public void ConfigureUserId(string userId)
		{
			_userId = userId;
		}

		public string UserId { get { return this._userId; } }

		public string GeneralChannelUrl { get { return this._generalChannelUrl; } set { _generalChannelUrl = value; } }

		public string UserName { get { return this._userName; } set { _userName = value; } }

		public string ChatPopupName { get { return this._chatPopupName; } }

		public string GuildChannelUrl { get { return this._guildChannelUrl; } set { this._guildChannelUrl = value; } }

		public bool GuildChannelAsDefault { get { return this._guildChannelAsDefault; } }

		public string DefaultChannelUrl
		{
			// The guild URL wins only when the default flag is on and the URL is non-empty; for
			// example, the flag set to true with a null URL gives the general URL.
			get { return (_guildChannelAsDefault && !string.IsNullOrEmpty(_guildChannelUrl)) ? _guildChannelUrl : _generalChannelUrl; }
		}
		
		/// <summary>
		/// This overload takes two bools, unlike the URL one, and sets only guild membership and
		/// guild-element visibility.
		/// </summary>
		public void ConfigureGuildChat(bool userIsInGuild, bool showGuildElements)
		{
			UserIsInGuild = userIsInGuild;
			ShowGuildChatElements = showGuildElements;
		}
		
		public void ConfigureChannelSelection(bool showChannelSelectionElements)
		{
			ShowChannelSelectionElements = showChannelSelectionElements;
		}
		
		public bool UserIsInGuild { get { return this._userIsInGuild; } set { this._userIsInGuild = value; } }

		public bool ShowGuildChatElements { get { return this._showGuildChatElements; } set { this._showGuildChatElements = value; } }

		public bool ShowChannelSelectionElements { get { return this._showChannelSelectionElements; } set { this._showChannelSelectionElements = value; } }

		public void SetFloodControl(int msgeLimit, float timeFrameLimit, float penaltyTime)
		{
			_floodMsgeLimit = msgeLimit;
			_floodTimeFrameLimit = timeFrameLimit;
			_floodPenaltyTime = penaltyTime;
		}

		public int FloodMsgeLimit { get { return this._floodMsgeLimit; } }
		public float FloodTimeFrameLimit { get { return this._floodTimeFrameLimit; } }
		public float FloodPenaltyTime { get { return this._floodPenaltyTime; } }
	}
}
