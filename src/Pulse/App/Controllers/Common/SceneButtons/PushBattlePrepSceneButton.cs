/*
 * Opens the battle preparation scene, optionally checking a direct PvP opponent with the server
 * and then preloading assets. A click with the direct PvP battle type and a non-empty opponent
 * identifier shows a spinner and asks the PvP service to validate that opponent. A found opponent
 * stores its gamer tag and continues, a missing one shows a localized not-found popup, and an
 * error goes to the error controller. Every other click goes straight to preloading. Once the
 * asset bundle manager reports completion, the inherited push runs with a black-screen load.
 */
using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Common.Singleton;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushBattlePrepSceneButton : BasePushSceneButton<BattlePrepSceneRequestModel> {
        [Inject]
        IDeckService _deckService;
        [Inject]
        IStageService _stageService;
        [Inject]
        IPvpService _pvpService;
        [Inject]
        private ILoadingService _loadingService;
        [Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private IPopupService _popupService;
        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private IErrorController _errorController;

        public int stageId;
        public long difficulty;
        public BattleConstants.BattleType battleType = BattleConstants.BattleType.NONE;
        public string opponentIdentifier;

        /// <summary>
        /// Set only when a validation response reports the opponent as found; it stays null until
        /// then and is sent as the fourth scene argument.
        /// </summary>
        private string opponentGamerTag;

        public bool isPVP { get { return battleType.IsPVPBattleType(); } }
        protected override LoadingType loadingType { get { return LoadingType.BlackScreen; } }
        public override string SceneName { get { return "BattlePrepScene"; } }
        /// <summary>
        /// Positional arguments for the request model: stage id, difficulty, battle type, then the
        /// validated opponent tag.
        /// </summary>
        public override object[] Args { get { return new object[] { stageId, difficulty, battleType, opponentGamerTag }; } }
        /// <summary>
        /// Validation runs only for direct PvP with an identifier; direct PvP without an identifier
        /// goes straight to preloading.
        /// </summary>
        bool IsActiveDirectPvp { get { return (battleType == BattleConstants.BattleType.PVP_DIRECT && !String.IsNullOrEmpty(opponentIdentifier)); } }

        protected override void OnClick() {
            if (IsActiveDirectPvp) {
                ValidateOpponent();
                return;
            }
            Preload();
        }

        void ValidateOpponent() {
            _loadingService.StartLoading(LoadingType.TimeBasedSpinnerOverlay, null, null);
            _pvpService.GetOpponentValidate<PvpOpponentValidateResponse>(opponentIdentifier,
            HandleValidateOpponentResponse, HandleValidateOpponentError);
        }

        void HandleValidateOpponentResponse(PvpOpponentValidateResponse response) {
            // The spinner started in ValidateOpponent is stopped on both the success and the error
            // path before any popup or error handling.
            _loadingService.StopLoading(LoadingType.TimeBasedSpinnerOverlay, LoadingSystemType.All);
            if (response.Found) {
                this.opponentGamerTag = response.GamerTag;
                Preload();
            } else {
                PlayerNotFoundPopup();
            }
        }

        void HandleValidateOpponentError(IErrors error) {
            _loadingService.StopLoading(LoadingType.TimeBasedSpinnerOverlay, LoadingSystemType.All);
            _errorController.ProcessError(error, null);
        }

        void PlayerNotFoundPopup() {
            var popupModel = _popupRequestService.GetSimpleOKErrorPopup("StandardPopup",
                _localizationService.GetStringForKey("loc_popup_player_not_found_title"),
                _localizationService.GetStringForKey("loc_popup_player_not_found_desc"), null);
            _popupService.Push(popupModel, LoadingType.TimeBasedSpinnerOverlay);
        }

        void Preload() {
            Singleton<AssetBundleManager>.instance.PreloadAssets(PreloadDescriptors, PreloadTypes,
            ABLib.AssetBundlePriorityType.High, null, HandlePreloadComplete);
        }

        /// <summary>
        /// The exceptions array is not inspected, so the deferred base push runs once the manager
        /// calls back, whatever the preload outcome.
        /// </summary>
        void HandlePreloadComplete(Exception[] exceptions) {
            base.OnClick();
        }

        /// <summary>
        /// For non-PvP battles, holds one descriptor for the high-resolution battle-prep enemy art
        /// of the last leader used on this stage and difficulty; PvP battles get an empty array.
        /// </summary>
        private AssetDescriptor[] PreloadDescriptors {
            get {
                List<AssetDescriptor> descriptors = new List<AssetDescriptor>();
                if (isPVP) {
                    // do all preloashding on prep scene instead
                    return descriptors.ToArray();
                }
                var leaderId = _stageService.GetLastLeaderIdForStage(stageId, difficulty);
                var characterDescriptor = new AssetDescriptor(AssetPath.GetCharacterAssetBundleName(leaderId, CharacterConstants.CardResolution.High_Res), "high_res_ab",
                                                AssetPath.GetCharacterAssetName(CharacterConstants.CharacterAssetType.Battle_Prep_Enemy));
                descriptors.Add(characterDescriptor);
                return descriptors.ToArray();
            }
        }

        /// <summary>
        /// Mirrors PreloadDescriptors: one Sprite type for its single descriptor, or empty for PvP,
        /// so both arrays always have the same length.
        /// </summary>
        private Type[] PreloadTypes {
            get {
                List<Type> types = new List<Type>();
                if (isPVP) {
                    // do all preloashding on prep scene instead
                    return types.ToArray();
                }
                types.Add(typeof(UnityEngine.Sprite));
                return types.ToArray();
            }
        }
    }
}
