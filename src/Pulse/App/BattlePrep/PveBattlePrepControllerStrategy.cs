/*
 * PVE battle prep. Initialize uses the selected stage id and difficulty to set up the stamina
 * balance, stage title, class boost, stage info, energy price, enemy leader card and difficulty
 * header, and it disables the guild panels. A battle click enters the PVE loading phase and loads
 * the stage, running the returned stage events. GoToBattleScene pushes the battle bridge scene and
 * leaves loading.
 */
using System.Collections;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using UnityEngine;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class PveBattlePrepControllerStrategy : BaseBattlePrepControllerStrategy
    {
        /// <summary>
        /// Reads StageInfo, which Initialize assigns, so Initialize must run first.
        /// </summary>
        public override Const.DeckSize GetDeckSize()
        {
            return (Const.DeckSize) battlePrepController.StageInfo.DeckSize;
        }
        
        /// <summary>
        /// No loading work; the coroutine ends at once.
        /// </summary>
        public override IEnumerator Load()
        {
            yield break;
        }
        
        public override void Initialize()
        {
            battlePrepController.EnergyBalance.ConfigureFaction (Const.EnergyType.Stamina, battlePrepController.GamerService.GetGamerCurrentEnergy (), battlePrepController.GamerService.GetGamerMaxEnergy ());
            
            var stage = battlePrepController.StageService.GetStageModelById(battlePrepController.ModelData.GamerStageId);
            battlePrepController.StageTitle.LocalizeText(stage.NameLK);
            
            battlePrepController.SetClassBoost( battlePrepController.WorldMapService.CurrentWorld, ClassBoostConstants.GameType.PVE );
            // StageInfo must be assigned here, before the energy price and InfoButton read it.
            battlePrepController.StageInfo = battlePrepController.StageService.GetStageInfo(battlePrepController.ModelData.GamerStageId, battlePrepController.ModelData.Difficulty);

            // The shown price comes from the event service, given the current world and the
            // stage's base cost, not straight from StageInfo.
            var energyPrice = battlePrepController.EventService.GetEnergyCost(battlePrepController.WorldMapService.CurrentWorld, battlePrepController.StageInfo.EnergyCost);
            
			battlePrepController.BattleButton.SetEnergyPrice( Const.EnergyType.Stamina, energyPrice );

            // GetOrAddComponent reuses an existing tag, so repeating Initialize does not stack
            // components.
            var battleButtonRefTag = battlePrepController.BattleButton.gameObject.GetOrAddComponent<ReferenceTag>();
            battleButtonRefTag.Tag = "battle_prep_fight_button";

            var leaderId = battlePrepController.StageService.GetLastLeaderIdForStage(battlePrepController.ModelData.GamerStageId, battlePrepController.ModelData.Difficulty);
            battlePrepController.SetEnemyCard(leaderId);
            battlePrepController.InfoButton.stageInfo = battlePrepController.StageInfo;
            battlePrepController.PlayerGuildController.Enable(false);
            battlePrepController.PlayerGuildTierController.Enable(false);

			// Maps without regions hide the header; otherwise it is initialized, given the current
			// region, left unstretched and shown.
			if (battlePrepController.WorldMapService.noRegionMap)
			{
				battlePrepController.DifficultySwitchHeaderController.Hide();
			}
			else
			{
	            battlePrepController.DifficultySwitchHeaderController.Init();
	            battlePrepController.DifficultySwitchHeaderController.Region = battlePrepController.WorldMapService.CurrentRegion.Region;
	            battlePrepController.DifficultySwitchHeaderController.StretchState = false;
	            battlePrepController.DifficultySwitchHeaderController.Show();
	        }
        }

        public override void OnBattleClicked()
        {
            battlePrepController.GoToPveLoadingPhase();

            // Sends the deck index plus one, so index 0 goes as 1; failures go to the scene
            // controller's ProcessError.
            battlePrepController.StageService.LoadStage<StageEventsResponse>(battlePrepController.ModelData.GamerStageId, battlePrepController.DeckService.GetCurrentDeckIndex() + 1, battlePrepController.ModelData.Difficulty, false, 0, ProcessEventsResponse, battlePrepController.ProcessError);
        }

        void ProcessEventsResponse(StageEventsResponse response)
        {
            // The strategy is not a MonoBehaviour, so the events coroutine runs on the scene
            // controller.
            battlePrepController.StartCoroutine(battlePrepController.EventHandlerController.ExecuteStageEvents(response.StageEvents));
        }

        public override void ExitBattle()
        {
            battlePrepController.CloseButtonClicked();
        }

        public override void GoToBattleScene()
        {
            battlePrepController.ScreenNavigationService.Push
					(
                            battlePrepController.SceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>(
                            "BattleBridgeScene", BattleConstants.BattleType.PVE
                            ),
                        LoadingType.FullScreen,					
						false, true						
					);		

      // Loading ends for the Ids system once the scene request has been pushed.
      battlePrepController.ExitLoadingPhase(LoadingSystemType.Ids);
        }

        public override void GoBack()
        {
            // GoBack calls the controller's ExitBattle, whereas this strategy's ExitBattle calls
            // CloseButtonClicked.
            battlePrepController.ExitBattle();
        }
    }
}
