/*
 * Shows the results of a gacha spin and decides where to go afterwards. Initialize asks the gacha
 * service which drawn characters are featured, then sets up the results controller and view. It
 * then posts any pending high-rarity records from session storage to guild chat and clears them.
 * CharacterIds comes from the character rewards in the results, or from the model when there are
 * no results. Leaving is blocked during a tutorial; otherwise the destination depends on an
 * asynchronous check of whether the gamer's gacha is still valid.
 */
using System;
using System.Collections.Generic;
using BridaFen.Chat.Domain.Models;
using BridaFen.Chat.Infrastructure;
using BridaFen.Chat.Domain.Services;
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Infrastructure.SessionStorage.Services;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class GachaResultSceneController : BaseSceneController<GachaResultsModel>
    {
        #region Serialized Fields

        [SerializeField]
        private GachaResultsController controller;

        [SerializeField]
        private GachaResultsView view;

        [SerializeField]
        private Color32 chatNotificationColor;

        #endregion

        #region Injected Fields

        [Inject]
        private ISceneRequestService _sceneRequestService;

        [Inject]
        private IScreenNavigationService _screenNavigationService;

        [Inject]
        private ICharacterService _characterService;

        [Inject]
        private IGachaService _gachaService;

        [Inject]
        private IRateGameService _rateGameService;

        [Inject]
        private ITutorialService _tutorialService;

        [Inject]
        private ISessionStorageService _sessionStorageService;

        [Inject]
        private IChatProviderService _chatProviderService;

        #endregion

        #region Const & Readonly fields

        /// <summary>
        /// A spin whose maximum rarity is greater than or equal to this value requests the
        /// rate-game popup on the next scene.
        /// </summary>
        private const long rateGamePopupRarityThreshold = 4;

        #endregion

        #region Private Fields

        /// <summary>
        /// Holds the featured flag for each character id, as returned by the gacha service and
        /// passed to the results controller.
        /// </summary>
        private Dictionary<long, bool> gachaFeaturedCardsDictionary;
        private List<long> characterIds;

        #endregion

        #region Initialize & Cleanup

        public override void Initialize()
        {
            var gamerGachaId = _modelData.GamerGachaOffer.Id;
            gachaFeaturedCardsDictionary = _gachaService.GetFeaturedCards(gamerGachaId, CharacterIds);

            controller.Setup(_modelData.GamerGachaOffer, _modelData.GachaResults, gachaFeaturedCardsDictionary);
            view.Setup(controller);

            ResolveGachaRecords();
        }

        #endregion

        #region Properties

        public List<long> CharacterIds
        {
            get
            {
                // Computed on first read and then cached. When results are present, only CHARACTER
                // products are kept, so results with no characters give an empty list. If both the
                // results and the model's ids are null, the field stays null and is recomputed on
                // each read.
                if (characterIds == null)
                {
                    if (_modelData.GachaResults != null)
                    {
                        characterIds = new List<long>();

                        for (var i = 0; i < _modelData.GachaResults.Count; ++i)
                        {
                            if (_modelData.GachaResults[i].ProductTypeEnum == BankConstants.ProductType.CHARACTER)
                            {
                                characterIds.Add(_modelData.GachaResults[i].ProductId);
                            }
                        }
                    }
                    else
                    {
                        characterIds = _modelData.CharacterIds;
                    }
                }

                return characterIds;
            }
        }

        #endregion

        #region Callbacks

        public void ExitScene()
        {
            // During a tutorial the exit request is ignored.
            if (_tutorialService.IsRunningTutorial)
            {
                return;
            }

            // The destination is chosen once the validity check answers: a still-valid gacha
            // returns to its details scene, otherwise navigation pops back to the gacha list.
            controller.CheckGamerGachaStillValid((valid) =>
            {
                if (valid)
                {
                    // The rate popup is requested before the pop, so it is set up for the scene
                    // being returned to.
                    if (_modelData.MaximumRarityInGachaSpin >= rateGamePopupRarityThreshold)
                    {
                        _rateGameService.OpenRateGamePopupOnNextScene();
                    }

                    _screenNavigationService.PopUntil("GachaDetailsScene", Pulse.App.LoadingModule.LoadingType.BlackScreen);
                }
                else
                {
                    _screenNavigationService.PopUntil("GachaScene", Pulse.App.LoadingModule.LoadingType.BlackScreen);
                }
            });
        }

        public override void HandleBackButton(out bool handled)
        {
            // Consumes the back button without acting, so the scene is left only through
            // ExitScene.
            handled = true;
        }

        #endregion

        #region Private Methods

        private void ResolveGachaRecords()
        {
            // Records are posted only on a guild channel. Otherwise they stay in session storage
            // and keep building up from later spins.
            if (!_chatProviderService.OnGuildChannel)
            {
                return;   
            }

            if (_sessionStorageService == null)
            {
                return;
            }

            var gameRecords = _sessionStorageService.GetString("GACHA_RECORDS");

            if (string.IsNullOrEmpty(gameRecords))
            {
                return;
            }

            var records = gameRecords.Split('|');

            foreach (var record in records)
            {
                var message = LocalizationHelper.LocKey("loc_chat_gacha_shoutout");

                var extraData = new ChatMessageExtraData();
                // Packs the colour as RGBA into one 32-bit value and writes it as eight hex
                // digits. For example, r=255, g=128, b=0, a=255 gives FF8000FF.
                extraData.Color = ((((uint) chatNotificationColor.r) << 24) |
                                  (((uint) chatNotificationColor.g) << 16) |
                                  (((uint) chatNotificationColor.b) << 8) |
                                  (((uint) chatNotificationColor.a) << 0)).ToString("X8");
                extraData.ActionScene = "GachaScene";
                extraData.NoSender = "true";
                // The record's comma-separated fields become the format arguments of the localized
                // shout-out message.
                extraData.FormatArgs = record;
                
                _chatProviderService.Submit(message, false, extraData);
            }

            // Storage is cleared with null after posting, so the same records are not sent a
            // second time.
            _sessionStorageService.Save("GACHA_RECORDS", null);
        }

        #endregion
    }
}
