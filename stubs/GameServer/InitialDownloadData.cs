// Stand-in for the game server and CDN: what the first download reads, the starter cards a new player is
// given and the battle the tutorial starts on the first stage.
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const long TutorialBattleActionGroup = 90;

		static void InitialDownloadData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.PlayerData = data.PlayerData ?? new Dictionary<long, PlayerData>();
			foreach (var character in StarterCharacterIds.Select((id, i) => new { id, i }))
			{
				data.PlayerData[character.id] = new PlayerData(character.id, (int)BankConstants.ProductType.CHARACTER, character.id, character.i < 3 ? 1 : 0, 1);
			}
			data.TutorialAction = data.TutorialAction ?? new List<TutorialAction>();
			data.TutorialAction.Add(new TutorialAction(TutorialBattleActionGroup, 1, (int)TutorialActionType.StartBattle) { Param = FirstStageId.ToString() });
			Text(texts, "initial_download_selection_title", "Download");
			Text(texts, "initial_download_selection_desc", "Download all cards now, or only what the first battles need?");
			Text(texts, "initial_download_selection_full_button", "All");
			Text(texts, "initial_download_selection_min_button", "Minimal");
		}
	}
}
