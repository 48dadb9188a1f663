/*
 * Shows one gacha offer and passes a spin result on to the reveal scene. Initialize wraps the
 * controller setup in the LOADING_GACHA_DETAILS tutorial phase and subscribes to the spin-success
 * and expiry events, which Deinitialize removes. Load holds the scene until the controller stops
 * loading. A successful spin queues the reveal scene and marks the model as spun, so a later setup
 * turns spinning off. It also appends a session record for each drawn character of Gold rarity or
 * higher, which the result scene later posts to guild chat.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Chat.Infrastructure;
using BridaFen.Infrastructure.SessionStorage.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class GachaDetailSceneController : BaseNavigationSceneController<GachaDetailModel>
    {
        #region Serialized Fields

        [Inject] private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;
        
        [SerializeField]
        private GachaDetailController gachaDetailController;

        [Inject] private ICharacterService _characterService;

        [Inject] private ISessionStorageService _sessionStorageService;
        [Inject] private BridaFen.Pulse.Domain.Services.IGamerService _gamerService;
        [Inject] private BridaFen.Pulse.Domain.LocalizationModule.Services.ILocalizationService _localizationService;

        #endregion

        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
            
            _tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.LOADING_GACHA_DETAILS);
            
            gachaDetailController.OnGachaSpinSuccessEvent += OnGachaSpinSuccessEventHandler;
            gachaDetailController.OnGachaExpire += GachaExpireHandler;

            // The second argument is true only while the model has not been spun yet.
            gachaDetailController.Setup(_modelData.GamerGacha.Id, !_modelData.GachaInstanceSpinned);
            
            _tutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.LOADING_GACHA_DETAILS);
        }

        /// <summary>
        /// Both the spin success event and OnGachaExpire are unsubscribed here.
        /// </summary>
        public override void Deinitialize()
        {
            base.Deinitialize();
            gachaDetailController.OnGachaSpinSuccessEvent -= OnGachaSpinSuccessEventHandler;
            gachaDetailController.OnGachaExpire -= GachaExpireHandler;
        }

        public override IEnumerator Load()
        {
            // Yields one frame at a time and finishes only once the controller stops loading.
            while (gachaDetailController.IsLoading)
            {
                yield return null;
            }
        }
        #endregion

        #region Handlers

        private void OnGachaSpinSuccessEventHandler(IGamerGachaOffer gamerGachaOffer, List<IRewardResult> gachaResult)
        {
            _tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.GACHA_SUCCESS);
            
            // The offer and its results are wrapped in one model. The model goes inside a nested
            // object array as the request's second parameter, after a null first parameter.
            var gachaResultsModel = new GachaResultsModel(gamerGachaOffer, gachaResult);

            var sceneRequestModel = _sceneRequestService.BuildSceneRequestModel<GachaResultsSceneRequestModel>(
                                                                                                               "GachaRevealScene",
                                                                                                               new object[]
                                                                                                               {
                                                                                                                   null,
                                                                                                                   new object[] {gachaResultsModel}
                                                                                                               });

            // GachaInstanceSpinned is set through the push callback. Once it is set, a later
            // Initialize calls Setup with false for spin availability.
            _screenNavigationService.QueuePush(sceneRequestModel, Pulse.App.LoadingModule.LoadingType.None, false, () =>
            {
                _modelData.GachaInstanceSpinned = true;
            });
            
            // Recording runs right after the push is queued and does not wait for the callback.
            RecordSpecialGachaEvents(gachaResult);
        }

        private void RecordSpecialGachaEvents(List<IRewardResult> gachaResult)
        {
            // Records build up across spins in session storage under GACHA_RECORDS until the
            // result scene posts and clears them.
            var gachaRecords = _sessionStorageService.GetString("GACHA_RECORDS");
            
            if (gachaResult != null)
            {
                var gamerName = _gamerService.GetCurrentGamer().Nickname;
                var gachaName = LocalizationHelper.LocKey(_modelData.GamerGacha.GachaDetail.GachaNameLocKey);

                string character_rarity = null;
                string character_name = null;

                // Only character results count. Ids the character service cannot resolve are
                // skipped, and only rarities at or above Gold are recorded.
                for (int j = 0; j < gachaResult.Count; ++j)
                {
                    if (gachaResult[j].ProductTypeEnum == BankConstants.ProductType.CHARACTER)
                    {
                        var character = _characterService.GetCharacterById(gachaResult[j].ProductId);

                        if (character == null)
                        {
                            continue;
                        }

                        if (character.RarityEnum >= RarityEnum.Gold)
                        {
                            character_rarity = LocalizationHelper.LocKey(character.RarityEnum.GetLocalizationKey());
                            character_name = LocalizationHelper.LocKey(character.NameLK);

                            // Each record has four comma-separated fields, and records are joined
                            // with '|'. Example: an empty store and two Gold-or-better characters
                            // give "gamer,rarity,nameA,gacha|gamer,rarity,nameB,gacha".
                            var recordString = $"{gamerName},{character_rarity},{character_name},{gachaName}";

                            gachaRecords = string.IsNullOrEmpty(gachaRecords) ? recordString : $"{gachaRecords}|{recordString}";
                        }
                    }
                }
            }

            // This also runs when gachaResult is null, which writes back the value just read,
            // unchanged.
            _sessionStorageService.Save("GACHA_RECORDS", gachaRecords);
        }
        #endregion

        #region Private methods

        private void GachaExpireHandler()
        {
            // When the offer expires, the scene pops itself with a black-screen transition.
            _screenNavigationService.Pop(Pulse.App.LoadingModule.LoadingType.BlackScreen);
        }

    
        #endregion
    }
}
