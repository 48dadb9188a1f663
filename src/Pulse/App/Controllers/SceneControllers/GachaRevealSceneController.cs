/*
 * Plays the card reveal for a gacha result and then moves on to the result scene. Initialize hooks
 * the claim event only when the model carries results. It stores each maximum-rarity update from
 * the reveal controller on the model, and passes the results, character ids and display flags to
 * the controller. Claiming pushes the result scene with the same model object, so the stored
 * maximum rarity reaches the result scene's exit check.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class GachaRevealSceneController : BaseNavigationSceneController<GachaResultsModel>
    {
        #region Serialized Fields

        [SerializeField]
        private GachaRevealController gachaRevealController;

        #endregion

        #region Initialization & Cleanup

        public override void Initialize()
        {
            base.Initialize();

            // Without results the claim event is left unhooked, so the reveal does not lead on to
            // the result scene.
            if (_modelData.GachaResults != null)
            {
                gachaRevealController.OnClaimGachaEvent += GoToGachaResult;
            }

            gachaRevealController.OnMaximumRarityUpdated = HandleMaximumRarityInGachaSpindUpdated;
            gachaRevealController.Setup(_modelData.GachaResults,
                                        _modelData.CharacterIds,
                                        _modelData.ShowRevealAll,
                                        _modelData.ShowCardDetailsPopup,
                                        _modelData.GamerGachaOffer);
        }

        private void HandleMaximumRarityInGachaSpindUpdated(long rarityId)
        {
            // Written onto the model that GoToGachaResult passes on, so the result scene can read
            // it.
            _modelData.MaximumRarityInGachaSpin = rarityId;
        }

        #endregion

        #region Callbacks

        private void GoToGachaResult()
        {
            var sceneRequestModel = _sceneRequestService.BuildSceneRequestModel<GachaResultsSceneRequestModel>(
                                                                                                               "GachaResultScene",
                                                                                                               new object[]
                                                                                                               {
                                                                                                                   null,
                                                                                                                   new object[] {_modelData}
                                                                                                               });

            _screenNavigationService.Push(sceneRequestModel, LoadingType.TimeBasedSpinnerOverlay, false, true);
        }

        public override void HandleBackButton(out bool handled)
        {
            // The back button is consumed and ignored during the reveal.
            handled = true;
        }

        #endregion
    }
}
