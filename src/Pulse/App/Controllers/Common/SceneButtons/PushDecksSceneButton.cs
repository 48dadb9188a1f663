/*
 * Opens the deck scene, but first checks whether the gamer has a stage in progress. If so, it
 * plays the optional button sound and shows a battle-in-progress popup. That popup's callback
 * pushes the battle bridge scene with a full-screen load. Otherwise the click runs the inherited
 * black-screen push to the deck scene.
 */
using UnityEngine;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Common.SceneButtons;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Common.Services;
using Zenject;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Services;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushDecksSceneButton : BasePushSceneButton<DecksSceneRequestModel> {

        [SerializeField]
        AudioTrigger buttonSfx;
        [Inject]
        IGamerService _gamerService;

        [Inject]
        private IPopupRequestService _popupRequestService;

        [Inject]
        private IPopupService _popupService;

        public override string SceneName { get { return "DeckScene"; } }

        protected override void OnClick() {
            IGamerCurrentStage currentLocalStage = _gamerService.GetCurrentStage();
            // On this path base.OnClick is not called, so the click only produces the popup and
            // the deck scene is not pushed.
            if (currentLocalStage.IsActive) {
                PlayAudio();
                var popupModel = _popupRequestService.GetBattleInProgressErrorPopup(ContinueBattle);
                _popupService.Push(popupModel, LoadingType.TimeBasedSpinnerOverlay);
            } else {
                base.OnClick();
            }
        }
        /// <summary>
        /// Given to the popup as its continue action; it builds a PvE battle request for the bridge
        /// scene and pushes it directly instead of the deck scene.
        /// </summary>
        public void ContinueBattle() {
            SceneRequestModel model = _sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", BattleConstants.BattleType.PVE);
            _screenNavigationService.Push(model, LoadingType.FullScreen, false, true);
        }
        protected override LoadingType loadingType { get { return LoadingType.BlackScreen; } }

        void PlayAudio() {
            // NONE marks an unset trigger, and then no sound plays.
            if (buttonSfx != AudioTrigger.NONE) {
                buttonSfx.PlaySfx();
            }
        }
    }
}
