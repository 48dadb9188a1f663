/*
 * Runs the card summary scene: one card view, swipes between the characters whose ids the model
 * lists, and the card's rune, essence, skill training, fusion and rune swap actions.
 * SetupCharacter hands the card view callbacks into this class; each action goes through popups or
 * the rune service and then calls ReloadCharacter, which fetches the profile again by id with the
 * model's class boost and rebuilds the card. characterProfileStats holds the shown character for
 * all of these callbacks, and the card view is reused across initializations with its resources
 * freed in Deinitialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.ABLib;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.EssenceModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.RuneModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using Zenject;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.TutorialModule;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.Presentation.Popups.CardFusion;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.CardDetailsPopup
{
    public class CardSummarySceneController : BaseNavigationSceneController<CardSummaryModel>
    {
        private const int PRELOAD_WAIT_LIMIT = 40;
        private const float PRELOAD_WAIT_TIME = 7f;
        private const AssetBundlePriorityType PRELOAD_PRIORITY = AssetBundlePriorityType.High;

        [Inject] private CardDetailFactory _cardDetailFactory;
        [Inject] private IRuneService _runeService;
        [Inject] private ICharacterService _characterService;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;
        [Inject] private ILoadingService _loadingService;
        [Inject] private IErrorController _errorController;
        [Inject] private IGamerService _gamerService;
        [Inject] private ITutorialService _tutorialService;

        [SerializeField] private RectTransform cardDestination;
        [SerializeField] private int indexOfCard;
        [SerializeField] private CardSummaryViewsController viewsController;
        [SerializeField] private RuneTabController runeTabView;
        [SerializeField] private EssenceTabController essenceTabView;
        
        [SerializeField] private TapAndSwipeButton[] buttons;

        private CardDetailsController cardController;
        private ICharacterProfileStats characterProfileStats;

        private bool callingServer = false;
        
        /// <summary>
        /// The card is built in Start, or earlier by SetupCharacter when Initialize runs before Start.
        /// </summary>
        void Start()
        {
            // The card may already exist because SetupCharacter called Start early, and a second
            // one must not be created.
            if (cardController != null)
                return;
            cardController = _cardDetailFactory.Create();
            var cardRectTransform = cardController.transform as RectTransform;
            cardRectTransform.SetParent(cardDestination);
            cardRectTransform.localPosition = Vector3.zero;
            // Zero offsets make the card's rect match its anchors inside cardDestination.
            cardRectTransform.offsetMax = Vector2.zero;
            cardRectTransform.offsetMin = Vector2.zero;
            cardRectTransform.localScale = Vector3.one;

        }

        public override void Initialize()
        {
            base.Initialize();

            // On a later Initialize the card already exists and is reset to its default tab and
            // shown again; on the first it is usually still null here.
            if (cardController != null)
            {              
                cardController.GoToDefaultTab();
                cardController.SetUIActive(true);
            }
            
            viewsController.HideAllTabs();

            if (buttons != null)
            {
                for (var i = 0; i < buttons.Length; i++)
                {
                    buttons[i].InitializeTapOverride();
                }
            }

            if (_modelData != null && !_modelData.characterIds.IsNullOrEmpty())
            {
                // The requested character picks the start index, and an id not in the list falls
                // back to the first entry; for ids [7, 9, 12] and characterToShow 9, indexOfCard
                // becomes 1.
                if (_modelData.characterIds.Contains(_modelData.characterToShow))
                {
                    indexOfCard = _modelData.characterIds.IndexOf(_modelData.characterToShow);
                }
                else
                {
                    indexOfCard = 0;
                }
                
                // Every profile lookup in this class passes false, false and the model's class
                // boost, so each shown profile includes that boost.
                var card = _characterService.GetCharacterProfileStatsById(_modelData.characterIds[indexOfCard],
                    false,false, _modelData.classBoost);
                
                // Only a resolved profile sets up the rune tab and the card; otherwise the tabs
                // stay hidden and the card keeps its old content.
                if (card != null)
                {
                    runeTabView.Initialize();
                    SetupCharacter(card);
                }
            }
        }

        public override IEnumerator Load()
        {
            yield return StartCoroutine(base.Load());
        }
        
        public override void Deinitialize()
        {
            base.Deinitialize();

            // cardController is null if Start never ran and no character was set up.
            if (cardController != null)
            {
                cardController.CleanResources();
            }
            
            runeTabView.CleanResources();
            essenceTabView.Clear();
        }
        
        public void ChangeCharacter(SwipeEventData swipeEventData)
        {
            SwipeDirection swipeDirection = swipeEventData.SwipeDirection;
            if (swipeEventData.IsHorizontal)
            {
                // Here a right swipe steps back through the list and a left one forward, the
                // reverse of the details popups.
                int step = swipeDirection == SwipeDirection.RIGHT ? -1 : 1;
                ICharacterProfileStats card = null;

                // Skips ids the gamer does not own or that give no profile, wrapping around; the
                // loop ends only when a profile is found, so at least one listed id must resolve.
                // With ids [4, 5, 6], index 0 and a left swipe, it tries 5, then 6 if 5 is not
                // owned.
                do
                {
                    indexOfCard = (indexOfCard + step + _modelData.characterIds.Count) % _modelData.characterIds.Count;

                    if (_gamerService.GamerHasCharacter(_modelData.characterIds[indexOfCard]))
                    {
                        card = _characterService.GetCharacterProfileStatsById(_modelData.characterIds[indexOfCard],
                            false, false, _modelData.classBoost);                      
                    }
                } while (card == null);
                
                SetupCharacter(card);
            }
        }

        public void SetupCharacter(ICharacterProfileStats character)
        {
            if (cardController == null)
                Start();
            // Old data is cleared before the card is initialized with the new model and the
            // callbacks for tabs, rune actions, swap, fusion and skill training.
            cardController.ClearData();
            characterProfileStats = character;
            var baseCardControllerModel = new BaseCardControllerModel(character);
            cardController.Initialize(baseCardControllerModel, ShowRunesTab ,ClearAllRunes, AutoFillRunes, 
                ShowEssencesTab,SetupCharacter, SwapAllClicked, OnFusionTrainAccepted, OnSkillTrainAccepted,false);
            InitializeSkills(character);
        }

        /// <summary>
        /// The skill level comes from the profile's ActiveSkillLevel, while the popups take it from
        /// the request's skillLevel list.
        /// </summary>
        private void InitializeSkills(ICharacterProfileStats character)
        {
            cardController.InitializeSkills(character.ActiveSkill,character.LeaderActiveSkill, 
                character, character.SkillCounter, character.ActiveSkillLevel);
        }

        /// <summary>
        /// Offers the player's cards, minus entries with the shown character's id, as rune swap
        /// targets; a pick leads to OnCardClicked, a confirm popup, then OnCardConfirmed.
        /// </summary>
        public void SwapAllClicked()
        {
            var cardProfiles = _characterService.GetPlayerCardProfiles();
            for (int i = 0; i < cardProfiles.Count; i++)
            {
                if (characterProfileStats.Id == cardProfiles[i].Id)
                    cardProfiles.RemoveAt(i);
            }

            var collectionModelRequest = _popupRequestService.GetPlayerCollectionPopup(
                "PlayerCollectionPopup", cardProfiles, false, 
                "SwapRune",OnCardClicked);
            _popupService.Push(collectionModelRequest,LoadingType.TimeBasedSpinnerOverlay);
        }

        public void OnCardClicked(ICharacterProfileStats targetCharacter)
        {
            var requestModelBase = _popupRequestService.GetRuneSwapConfirmPopup(
                "RuneSwapConfirmPopup", targetCharacter, OnCardConfirmed);
            _popupService.Push(requestModelBase,LoadingType.TimeBasedSpinnerOverlay);
        }

        /// <summary>
        /// Whether the swap succeeds or fails the popup stack is cleared, taking the collection and
        /// confirm popups with it; only success reloads the character.
        /// </summary>
        public void OnCardConfirmed(ICharacter targetCharacter)
        {
            _runeService.SwapRunes<BaseResponse>(characterProfileStats.Id, targetCharacter.Id,
                response =>
                {
                    _popupService.ClearStack();
                    ReloadCharacter();
                }, message =>
                {
                    _popupService.ClearStack();
                });
        }
        
        /// <summary>
        /// The int from the card view is cast to RuneType and passed to the rune tab together with
        /// the reload callback.
        /// </summary>
        public void ShowRunesTab(int rune)
        {
            PreloadRuneAssets(() => {
                viewsController.ShowRunesTab();
                var type = (RuneConstants.RuneType)rune;
                runeTabView.UpdateValues(characterProfileStats, ReloadCharacter,type);
            });
        }
        
        /// <summary>
        /// Collects one asset descriptor per player rune and then runs onPreloadComplete straight
        /// away, within the same call.
        /// </summary>
        void PreloadRuneAssets(Action onPreloadComplete = null)
        {
            var runes = _runeService.PlayerRunes;  
            var descriptors = new List<AssetDescriptor>();

            foreach(var rune in runes)
            {
                var descriptor = new AssetDescriptor(AssetPath.GetRuneAssetBundleName(rune.IconID),AssetPath.GetRuneIconAssetPath(),string.Empty);
                descriptors.Add(descriptor);
            }
            
            onPreloadComplete();
        }
    
        /// <summary>
        /// The int becomes a StatsType for the essence tab, whose service is initialized before the
        /// tab is filled.
        /// </summary>
        private void ShowEssencesTab(int essence)
        {
            var type = (CharacterConstants.StatsType)essence;
            viewsController.ShowEssencesTab();
            essenceTabView.InitializeService();
            essenceTabView.Initialize(characterProfileStats, ReloadCharacter,type);
        }

        /// <summary>
        /// callingServer blocks a second clear while one is in flight; both result callbacks reset
        /// it before doing anything else.
        /// </summary>
        private void ClearAllRunes()
        {
            if (callingServer)
                return;

            callingServer = true;
            var characterId = characterProfileStats.Id;
            _runeService.ClearAllRunes<BaseResponse>(characterId, OnClearAllRunesSuccess, OnClearAllRunesFailure);
        }

        private void AutoFillRunes()
        {
            _runeService.AutoFillRunes<BaseResponse>(characterProfileStats, OnAutoFillRunesSuccess,
                OnAutoFillRunesFailure);
        }

        private void OnClearAllRunesFailure(IErrors errorMessage)
        {
            callingServer = false;
            _errorController.ProcessError(errorMessage);
        }

        private void OnClearAllRunesSuccess(BaseResponse response)
        {
            callingServer = false;
            // A null response still resets the flag but does not reload the card.
            if (response != null)
            {
                ReloadCharacter();
            }
        }

        private void OnAutoFillRunesFailure(IErrors errorMessage)
        {
            _errorController.ProcessError(errorMessage);
        }

        private void OnAutoFillRunesSuccess(BaseResponse response)
        {
            ReloadCharacter();
        }
        
        /// <summary>
        /// The skill training cut-in gets ReloadCharacter as its callback to rebuild the card from
        /// fresh data.
        /// </summary>
        private void OnSkillTrainAccepted(int numberOfLevels)
        {
            var requestModelBase = _popupRequestService.GetSkillTrainCutin(
                 "SkillTrainCutinPopup", characterProfileStats.Id, numberOfLevels,ReloadCharacter);
            _popupService.Push(requestModelBase,LoadingType.TimeBasedSpinnerOverlay);
        }

        /// <summary>
        /// The fusion cut-in receives the character id, its current Fusion value and
        /// ReloadCharacter.
        /// </summary>
        private void OnFusionTrainAccepted(int numberOfLevels)
        {
            var requestModelBase = _popupRequestService.GetCardFusionPopup(
                "CardFusionCutInPopup", characterProfileStats.Id,characterProfileStats.Fusion,ReloadCharacter);
            _popupService.Push(requestModelBase,LoadingType.TimeBasedSpinnerOverlay);
        }

        /// <summary>
        /// Fetches the profile again by the stored id and rebuilds the card as SetupCharacter does;
        /// the stored profile is replaced only at the end, after the lookup has used its id.
        /// </summary>
        private void ReloadCharacter()
        {
            var updatedCharacter = _characterService.GetCharacterProfileStatsById(
                characterProfileStats.Id, false,false, _modelData.classBoost);
            
            cardController.ClearData();
            var baseCardControllerModel = new BaseCardControllerModel(updatedCharacter);
            cardController.Initialize(baseCardControllerModel, ShowRunesTab ,ClearAllRunes, AutoFillRunes, 
                ShowEssencesTab,SetupCharacter, SwapAllClicked, OnFusionTrainAccepted, OnSkillTrainAccepted,false);

            InitializeSkills(updatedCharacter);
            
            characterProfileStats = updatedCharacter; 
        }
        
        /// <summary>
        /// Back always counts as handled: an open essence tab is cancelled first, then an open rune
        /// tab, and otherwise the scene closes.
        /// </summary>
        public override void HandleBackButton(out bool handled)
        {
            handled = true;
            
            if (viewsController.viewState == SUMMARY_VIEW_STATE.SHOWING_ESSENCES)
            {
                essenceTabView.Cancel();
                return;
            }

            if (viewsController.viewState == SUMMARY_VIEW_STATE.SHOWING_RUNES)
            {
                runeTabView.Cancel();
                return;
            }

            Close();
        }
    }
}
