/*
 * Pause popup shown during a stage battle. It displays the captured-card count, the class boost
 * and the difficulty of the gamer's current stage. Quit forfeits the battle and then completes it
 * through the battle service from the request data, with a spinner shown throughout, before
 * notifying the caller and closing. Regroup notifies and closes without contacting the battle
 * service. Any scene push closes the popup.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.StageInfo;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Presentation.Popups.PauseMenu;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.MVP.Scenes.Base;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class PauseMenuPopupController : BaseModelPopupController<PauseMenuPopupModel, PauseMenuPopupRequestData>
    {
        [SerializeField] private StarConditionsController starConditionsController;
        [SerializeField] private PauseMenuPopupView pauseMenuPopupView;

        [Inject] private IStageInfoService _stageInfoService;
        [Inject] private IStageService _stageService;
        [Inject] private IGamerService _gamerService;
        [Inject] private IScreenNavigationService _screenNavigationService;
        [Inject] private IErrorController _errorController;
        [Inject] private ILoadingService _loadingService;

        private IGamerCurrentStage gamerCurrentStage;
        private IStageInfo stageInfo;
        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        private void Start()
        {
            // Injection is done here in Start, and the scene-push handler is removed before being
            // added so it is never registered twice.
            gameObject.Inject();
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Push, OnScenePush);
            _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.Push, OnScenePush);
        }

        private void OnDestroy()
        {
            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Push, OnScenePush);
        }

        private void OnScenePush(ISceneController sceneController)
        {
            Close();
        }

        public override void Initialize()
        {
            // The stage info is looked up by the current stage's id and difficulty and stored,
            // because SetBoostClass and SetDifficulty read it later.
            gamerCurrentStage = _gamerService.GetCurrentStage();
            stageInfo = _stageService.GetStageInfo(gamerCurrentStage.StageId, gamerCurrentStage.Difficulty);
            starConditionsController.StageInfo = stageInfo;

            UpdateView();

            // OnLoadComplete runs only after the view has been filled in.
            if (_modelData.OnLoadComplete != null) {
                _modelData.OnLoadComplete();
            }
        }

        private void UpdateView()
        {
            SetCapturedCardsCount();
            SetBoostClass();
            SetDifficulty();
        }

        private void SetCapturedCardsCount()
        {
            // This asks the gamer service for the current stage again instead of using the cached
            // gamerCurrentStage.
            int cardsCount = _gamerService.GetCurrentStage().Captured.Length;
            pauseMenuPopupView.SetCapturedCardsCount(cardsCount);
        }

        private void SetBoostClass()
        {
            // The boost coefficient is passed as a percent next to its class name.
            pauseMenuPopupView.SetBoostClass(stageInfo.ClassBoostString, stageInfo.ClassBoostCoef.Percent());
        }

        private void SetDifficulty()
        {
            pauseMenuPopupView.SetDifficultyText(stageInfo.DifficultyMetric.ToString());
        }

        /// <summary>
        /// Quit is a chain: the spinner starts, then forfeit, and on success complete, and on that
        /// success the spinner stops and the popup closes.
        /// </summary>
        public void OnQuit()
        {
            _loadingService.StartLoading(loadingType, null);
            
            // ForfeitBattle's response is not read. Its success only triggers CompleteBattle.
            _modelData.BattleService.ForfeitBattle<StageEventsResponse>(OnForfeitSuccess, HandleError);
        }

        private void OnForfeitSuccess(StageEventsResponse retreatResponse)
        {
            _modelData.BattleService.CompleteBattle<BaseResponse>(OnCompleteBattleSuccess, HandleError);
        }

        private void OnCompleteBattleSuccess(BaseResponse completeRespose)
        {
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
            _modelData.OnQuit();
            Close();
        }
        
        /// <summary>
        /// Errors from either battle call go to the error controller. The popup stays open, because
        /// Close runs only on the success path.
        /// </summary>
        private void HandleError(IErrors error)
        {
            _errorController.ProcessError(error);
        }

        /// <summary>
        /// This uses the same OnQuit callback as a full quit but skips the forfeit and complete
        /// calls.
        /// </summary>
        public void OnRegroup()
        {
            _modelData.OnQuit();
            Close();
        }
    }
}
