using System.Collections.Generic;

namespace BridaFen.GuildModule.Constants
{
	/// <summary>
	///     Stores a list of guild error codes.
	/// </summary>
	public static class GuildErrors
	{
		/// <summary>
		///     When the current gamer is already in a guild.
		/// </summary>
		public const int GamerAlreadyInGuild = 27001;

		/// <summary>
		///     When the current gamer is not in any guild.
		/// </summary>
		public const int GamerHasNoGuild = 27002;

		/// <summary>
		///     When trying to create a guild when one already exists.
		/// </summary>
		public const int GuildAlreadyExists = 27003;

		/// <summary>
		///     When referencing a guild that does not exist.
		/// </summary>
		public const int GuildDoesNotExist = 27004;

		/// <summary>
		///     When trying to perform a guild action when the guild action is not allowed.
		/// </summary>
		public const int GuildActionNotAllowed = 27005;

		/// <summary>
		///     When trying to join a guild when the guild is full.
		/// </summary>
		public const int GuildFull = 27006;

		/// <summary>
		///     When a text field being sent to the server has invalid formatting.
		/// </summary>
		public const int InvalidFormat = 27019;

		/// <summary>
		///     When a text field being sent to the server has profanity within it.
		/// </summary>
		public const int Profanity = 27020;

		/// <summary>
		///     When the local data is out of sync from the remote data.
		/// </summary>
		public const int OutOfSync = 27021;

		/// <summary>
		///     Dictionary of errors to their suggested actions.
		/// </summary>
		private static Dictionary<int, Actions> guildErrorActions = new Dictionary<int, Actions>()
		{
			{ GuildErrors.GamerAlreadyInGuild, Actions.REFRESH_GUILD },
			{ GuildErrors.GamerHasNoGuild, Actions.REFRESH_GUILD },
			{ GuildErrors.GuildActionNotAllowed, Actions.REFRESH_GUILD },
			{ GuildErrors.OutOfSync, Actions.REFRESH_GUILD },

			{ GuildErrors.GuildAlreadyExists, Actions.NONE },
			{ GuildErrors.InvalidFormat, Actions.NONE },
			{ GuildErrors.Profanity, Actions.NONE },

			{ GuildErrors.GuildFull, Actions.REFRESH_GUILD_LIST },
			{ GuildErrors.GuildDoesNotExist, Actions.REFRESH_GUILD_LIST },
		};

		/// <summary>
		///     Get the action given the error code.
		/// </summary>
		/// <param name="errorCode">The server error code.</param>
		/// <returns>The suggested action, or NONE when the error code is not mapped.</returns>
		public static Actions GetActionFromErrorCode(int errorCode)
		{
			// Codes that are not in the table, including any not listed above, map to NONE.
			// CLOSE_POPUP is never returned from this table.
			return (guildErrorActions.ContainsKey(errorCode) == false) ? Actions.NONE : guildErrorActions[errorCode];
		}

		/// <summary>
		///     Actions for the guild errors.
		/// </summary>
		public enum Actions
		{
			/// <summary>
			///     Refreshes the current gamers guild data.
			/// </summary>
			REFRESH_GUILD,

			/// <summary>
			///     Refreshes the guild list on the current page.
			/// </summary>
			REFRESH_GUILD_LIST,

			/// <summary>
			///     Closes the current popup due to error.
			/// </summary>
			CLOSE_POPUP,

			/// <summary>
			///     No suggested action.
			/// </summary>
			NONE
		}
	}
}
