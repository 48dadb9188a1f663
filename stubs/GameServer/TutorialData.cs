// Stand-in for the game server and CDN: a short tutorial. The required first sequence takes a new
// player through the first download to the home screen and greets them; the others are played on
// demand: a hint on the world map, then, back home, the first battle on the tutorial's stage (the
// mulligan, a card to play, the results) and after it the nickname prompt.
using System.Collections.Generic;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const long NicknameStepId = 4;

		static void TutorialData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			// A step's condition group and action group share its id.
			data.TutorialStep = new Dictionary<long, TutorialStep>();
			for (long step = 1; step <= NicknameStepId; step++)
			{
				data.TutorialStep[step] = new TutorialStep(step, step, step);
			}
			data.TutorialSequence = new List<TutorialSequence>
			{
				new TutorialSequence(1, 1, true, 1, 1) { SceneAt = "HomeScene" },
				new TutorialSequence(2, 2, false, 2, 1) { SceneAt = "WorldMapScene" },
				new TutorialSequence(3, 3, false, 3, 1) { SceneAt = "HomeScene" },
				new TutorialSequence(4, 4, false, NicknameStepId, 1) { SceneAt = "HomeScene" }
			};
			data.TutorialCondition = new List<TutorialCondition>
			{
				new TutorialCondition(1, (int)TutorialConditionType.AlwaysTrue),
				new TutorialCondition(2, (int)TutorialConditionType.SpecificScene) { Param = "WorldMapScene" },
				// The first battle once the world map's hint was seen, the nickname once the battle is over.
				new TutorialCondition(3, (int)TutorialConditionType.SpecificScene) { Param = "HomeScene" },
				new TutorialCondition(3, (int)TutorialConditionType.TutorialStepFinished) { Param = "2" },
				new TutorialCondition(NicknameStepId, (int)TutorialConditionType.SpecificScene) { Param = "HomeScene" },
				new TutorialCondition(NicknameStepId, (int)TutorialConditionType.TutorialStepFinished) { Param = "3" }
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
				new TutorialAction(2, 2, (int)TutorialActionType.MarkStepCompleted) { Param = "2" },
				// The first battle, one step: the tutorial's stage with the first deck ("stageId,deckId"), a word
				// at the mulligan, the arrow to the hand at the first pick, then the results; marking the step
				// done in the battle ends the sequence.
				new TutorialAction(3, 1, (int)TutorialActionType.Dialog) { Param = "3" },
				new TutorialAction(3, 2, (int)TutorialActionType.StartBattle) { Param = TutorialStageId + ",1" },
				new TutorialAction(3, 3, (int)TutorialActionType.WaitForBattlePhase) { Param = TutorialBattlePhase.MULLIGAN.ToString() },
				new TutorialAction(3, 4, (int)TutorialActionType.Dialog) { Param = "4" },
				new TutorialAction(3, 5, (int)TutorialActionType.WaitForBattlePhase) { Param = TutorialBattlePhase.PLAYER_DECISION.ToString() },
				new TutorialAction(3, 6, (int)TutorialActionType.ForcedArrowPointer) { Param = TutorialConstants.ReferenceKeys.PlayerHandSlot },
				new TutorialAction(3, 7, (int)TutorialActionType.WaitForBattlePhase) { Param = TutorialBattlePhase.BATTLE_RESULTS.ToString() },
				new TutorialAction(3, 8, (int)TutorialActionType.MarkStepCompleted) { Param = "3" },
				new TutorialAction(NicknameStepId, 1, (int)TutorialActionType.DisplayNicknamePrompt),
				new TutorialAction(NicknameStepId, 2, (int)TutorialActionType.MarkStepCompleted) { Param = NicknameStepId.ToString() }
			});
			data.Dialog = new Dictionary<long, Dialog>
			{
				{ 1, new Dialog(1, Text(texts, "loc_tutorial_dialog_1", "Welcome to the Frontier! Your first cards wait in your deck."), 0, true, false, false) },
				{ 2, new Dialog(2, Text(texts, "loc_tutorial_dialog_2", "Pick the first stage to start your first battle."), 0, true, false, false) },
				{ 3, new Dialog(3, Text(texts, "loc_tutorial_dialog_3", "A raider blocks the road home. Time for your first battle!"), 0, true, false, false) },
				{ 4, new Dialog(4, Text(texts, "loc_tutorial_dialog_4", "Swap the cards you don't want, then keep your hand."), 0, true, false, false) }
			};
		}
	}
}
