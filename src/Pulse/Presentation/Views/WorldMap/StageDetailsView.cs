/*
 * Fills a stage details screen for one GamerStage and wires its battle button. Init stores the
 * stage and sets up the first node from the loader with a StageMapNodeController. It passes the
 * stage info for the world map's current difficulty to the info controller, the info popup button
 * and the next-reward view, sets the title, and then configures the battle button. The button
 * either loads the battle scene directly, when the current gamer's stage is this one, or relies on
 * a PushBattlePrepSceneButton set up for this stage. Dismiss pops the screen.
 */
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common.PopupButtons;
using BridaFen.Pulse.App.Controllers.Common.SceneButtons;
using BridaFen.Pulse.App.Controllers.MapControllers;
using BridaFen.Pulse.App.Controllers.StageDetails;
using BridaFen.Pulse.App.Controllers.StageMapControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Constants = BridaFen.Pulse.App.Common.Constants;

namespace BridaFen.Pulse.Presentation.Views.WorldMap
{
    public class StageDetailsView : CanvasView
    {
        [SerializeField]
        private StageNodeLoader stageNodeLoader;
        [SerializeField]
        private StageInfoController stageInfoController;
        [SerializeField]
        private StageInfoPopupButton stageInfoPopupButton;
        [SerializeField]
        private NextRankingRewardView nextRankingRewardView;
        [SerializeField]
        private Button battleButton;
        [SerializeField]
        private Text stageTitle;
        
        [Inject]
        private IGamerService _gamerService;
        [Inject] 
        private IStageService _stageService;
        [Inject]
        private IDataModelService _dataModelService;
        [Inject]
        private IScreenNavigationService _screenNavigationService;
        [Inject]
        private ISceneRequestService _sceneRequestService;
        [Inject]
        private IWorldMapService _worldMapService;
        
        
        private GamerStage currentStage;
        
        private StageMapNodeController stageNodeController;
        
        /// <summary>
        /// SetupBattleButton reads currentStage, so it must run after the assignment at the top.
        /// </summary>
        public void Init(GamerStage stage)
        {
            currentStage = stage;
            var stageNode = stageNodeLoader.GetNode(0);
            // The controller is obtained through GetOrAddComponentWithZenject and initialized with
            // the same stage, right after the node itself.
            stageNodeController = stageNode.gameObject.GetOrAddComponentWithZenject<StageMapNodeController>();
            stageNode.Init(stage);
            stageNodeController.Init(stage, null);

            // Difficulty is read from the world map service on each call, so the info and the next
            // reward follow whatever difficulty is selected when Init runs.
            var currentStageInfo = stage.GetStageInfoForDifficulty(_worldMapService.CurrentDifficulty);
            stageInfoController.StageInfo = currentStageInfo;
            stageInfoPopupButton.stageInfo = currentStageInfo;
            nextRankingRewardView.Init(stage, _worldMapService.CurrentDifficulty);
            stageTitle.text = stage.Stage.LocalizedName;
            
            SetupBattleButton();
        }

        private void SetupBattleButton()
        {
            // Go straight to the battle if the ongoing battle is on this stage
            var gamer = _gamerService.GetCurrentGamer();
            // A StageId of 0 counts as no stage on the gamer, so only a non-zero match with this
            // stage takes the direct path.
            if (gamer.Stage.StageId != 0 && gamer.Stage.StageId == currentStage.StageId)
            {
                // Removing before adding keeps a single GoToBattleScene listener even when Init
                // runs several times.
                battleButton.onClick.RemoveListener(GoToBattleScene);
                battleButton.onClick.AddListener(GoToBattleScene);
                var pushbuttonBehaviour = battleButton.GetComponent<PushBattlePrepSceneButton>();
                if (pushbuttonBehaviour != null)
                {
                    // The prep-scene button component is removed so that a click takes only the
                    // direct battle route.
                    Destroy(pushbuttonBehaviour);
                }
            }
            else
            {
                // The direct listener is dropped in case an earlier Init on this view added it.
                // The prep component is then obtained through GetOrAddComponentWithZenject and
                // pointed at this stage, the current difficulty and a PVE battle.
                battleButton.onClick.RemoveListener(GoToBattleScene);
                var pushButtonBehaviour = battleButton.gameObject.GetOrAddComponentWithZenject<PushBattlePrepSceneButton>();
                pushButtonBehaviour.stageId = (int)currentStage.StageId;
                pushButtonBehaviour.difficulty = _worldMapService.CurrentDifficulty;
                pushButtonBehaviour.battleType = BattleConstants.BattleType.PVE;
            }
        }

        private void GoToBattleScene()
        {
            // Builds a PVE BattleSceneRequestModel for "BattleBridgeScene" and pushes it with the
            // TimeBasedSpinnerOverlay loading type.
            _screenNavigationService.Push(
                _sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", BattleConstants.BattleType.PVE), 
                LoadingType.TimeBasedSpinnerOverlay);
        }

        public void Dismiss()
        {
            // Leaves this screen through the navigation stack, using a black screen as the loading
            // transition.
            _screenNavigationService.Pop(LoadingType.BlackScreen);
        }
    }
}
