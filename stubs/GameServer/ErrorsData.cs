// Stand-in for the game server: the Errors master data, one row with its text for each error code
// this server answers with, so the game shows the reason of a refusal (ErrorRepository reads the row).
using System.Collections.Generic;
using BridaFen.GuildModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.NicknameModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		static void ErrorsData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			// The account area's rows (maintenance, update, session) stand in AccountData.cs.
			data.Errors = data.Errors ?? new List<Errors>();
			var popup = ErrorConstants.ErrorAction.SHOW_POPUP;
			// The server's own answers: a request it refuses, an unknown endpoint, an old master data, a lost session.
			Error(data, texts, 400, "The server refused the request.", popup);
			Error(data, texts, 404, "The server does not know this request.", ErrorConstants.ErrorAction.RESTART_APP);
			Error(data, texts, 409, "The game data is out of date.", ErrorConstants.ErrorAction.RESTART_APP);
			Error(data, texts, ErrorConstants.LOAD_DATA_ERROR_CODE, "The game data could not be loaded.", popup);
			Error(data, texts, 1001002, "Your session has ended.", ErrorConstants.ErrorAction.RESTART_APP);
			// Stages and battles.
			Error(data, texts, 1013001, "No stage is open.", popup);
			Error(data, texts, 1013002, "That stage does not exist.", popup);
			Error(data, texts, 1013003, "That stage is locked.", popup);
			Error(data, texts, 1013004, "The deck does not fit this stage.", popup);
			Error(data, texts, 1013005, "Not enough energy.", popup);
			Error(data, texts, 1013006, "The stage is not finished.", popup);
			// Shop, research, gifts, achievements and pin boards.
			Error(data, texts, 4000, "That product is not on sale.", popup);
			Error(data, texts, 4001, "That research does not exist.", popup);
			Error(data, texts, 4002, "That research is done or running.", popup);
			Error(data, texts, 4003, "That research is locked.", popup);
			Error(data, texts, 4004, "That card is busy.", popup);
			Error(data, texts, 4005, "That tree is researching already.", popup);
			Error(data, texts, 4006, "That research is not finished.", popup);
			Error(data, texts, 4101, "There is no such gift to claim.", popup);
			Error(data, texts, 4301, "That achievement is not completed.", popup);
			Error(data, texts, 4302, "That achievement is not open.", popup);
			Error(data, texts, 4401, "That pin board does not exist.", popup);
			Error(data, texts, 4402, "That pin is not completed.", popup);
			Error(data, texts, 4403, "That pin board is not completed.", popup);
			// Nicknames.
			Error(data, texts, NicknameErrors.InvalidNameFormat, "That name is too short or holds characters it may not.", popup);
			Error(data, texts, NicknameErrors.NotUniqueName, "That name is taken.", popup);
			// Guilds.
			Error(data, texts, GuildErrors.GamerAlreadyInGuild, "You are in a guild already.", popup);
			Error(data, texts, GuildErrors.GamerHasNoGuild, "You are not in a guild.", popup);
			Error(data, texts, GuildErrors.GuildAlreadyExists, "A guild by that name exists already.", popup);
			Error(data, texts, GuildErrors.GuildDoesNotExist, "That guild does not exist.", popup);
			Error(data, texts, GuildErrors.GuildActionNotAllowed, "Your rank does not allow that.", popup);
			Error(data, texts, GuildErrors.GuildFull, "That guild is full.", popup);
			Error(data, texts, GuildErrors.InvalidFormat, "A guild needs a name.", popup);
			// PvP.
			Error(data, texts, PvpErrors.PvpStateError, "The match is no longer running.", popup);
			Error(data, texts, PvpErrors.PvpSeasonExpired, "The season is over.", popup);
		}

		static void Error(MasterData data, Dictionary<string, LocalizeText> texts, int code, string english, ErrorConstants.ErrorAction action)
		{
			data.Errors.Add(new Errors(code, english, Text(texts, "loc_error_" + code, english), (int)action));
		}
	}
}
