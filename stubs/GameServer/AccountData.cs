// Stand-in for the game server: the master data the account reads (energy and stamina rules).
using System.Collections.Generic;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const int DefaultEnergy = 50;
		// Seconds for one point of energy.
		public const int EnergyRecoverRate = 60;
		public const int DefaultBattleEnergy = 5;
		public const int BattleEnergyRecoverRate = 1800;

		static void AccountData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.KeyValue.Add(new KeyValue { Key = "default_energy", Value = DefaultEnergy.ToString() });
			data.KeyValue.Add(new KeyValue { Key = "energy_recover_rate", Value = EnergyRecoverRate.ToString() });
			data.KeyValue.Add(new KeyValue { Key = "default_battle_energy", Value = DefaultBattleEnergy.ToString() });
			data.KeyValue.Add(new KeyValue { Key = "battle_energy_recover_rate", Value = BattleEnergyRecoverRate.ToString() });
			// The errors the server closes with, by their HTTP status code.
			data.Errors = data.Errors ?? new List<Errors>();
			data.Errors.Add(new Errors(503, "The server is under maintenance", Text(texts, "loc_error_code_503", "The server is under maintenance"), (int)ErrorConstants.ErrorAction.SHOW_POPUP));
			data.Errors.Add(new Errors(412, "A new version of the game is available", Text(texts, "loc_error_code_412", "A new version of the game is available"), (int)ErrorConstants.ErrorAction.SHOW_GAME_PAGE));
			data.Errors.Add(new Errors(1001001, "Your session has ended. The game will restart.", Text(texts, "loc_error_code_1001001", "Your session has ended. The game will restart."), (int)ErrorConstants.ErrorAction.RESTART_APP));
			Text(texts, "loc_error_title", "Error");
			Text(texts, "loc_error_code_412_title", "Update available");
		}
	}
}
