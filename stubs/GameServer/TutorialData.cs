// Stand-in for the game server and CDN: a short tutorial. The required first sequence takes a new
// player through the first download to the home screen and greets them; an on-demand one shows a hint on the world map.
using System.Collections.Generic;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		static void TutorialData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.TutorialStep = new Dictionary<long, TutorialStep> { { 1, new TutorialStep(1, 1, 1) }, { 2, new TutorialStep(2, 2, 2) } };
			data.TutorialSequence = new List<TutorialSequence>
			{
				new TutorialSequence(1, 1, true, 1, 1) { SceneAt = "HomeScene" },
				new TutorialSequence(2, 2, false, 2, 1) { SceneAt = "WorldMapScene" }
			};
			data.TutorialCondition = new List<TutorialCondition>
			{
				new TutorialCondition(1, (int)TutorialConditionType.AlwaysTrue),
				new TutorialCondition(2, (int)TutorialConditionType.SpecificScene) { Param = "WorldMapScene" }
			};
			data.TutorialAction = data.TutorialAction ?? new List<TutorialAction>();
			data.TutorialAction.AddRange(new[]
			{
				new TutorialAction(1, 1, (int)TutorialActionType.GoToScene) { Param = "InitialDownloadScene" },
				new TutorialAction(1, 2, (int)TutorialActionType.WaitForBattlePhase) { Param = TutorialBattlePhase.INITIAL_DOWNLOAD_COMPLETE.ToString() },
				new TutorialAction(1, 3, (int)TutorialActionType.GoToScene) { Param = "HomeScene" },
				new TutorialAction(1, 4, (int)TutorialActionType.Dialog) { Param = "1" },
				new TutorialAction(1, 5, (int)TutorialActionType.MarkStepCompleted) { Param = "1" },
				new TutorialAction(2, 1, (int)TutorialActionType.Dialog) { Param = "2" },
				new TutorialAction(2, 2, (int)TutorialActionType.MarkStepCompleted) { Param = "2" }
			});
			data.Dialog = new Dictionary<long, Dialog>
			{
				{ 1, new Dialog(1, Text(texts, "loc_tutorial_dialog_1", "Welcome to the Frontier! Your first cards wait in your deck."), 0, true, false, false) },
				{ 2, new Dialog(2, Text(texts, "loc_tutorial_dialog_2", "Pick the first stage to start your first battle."), 0, true, false, false) }
			};
		}
	}
}
