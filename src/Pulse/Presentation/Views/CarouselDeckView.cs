/*
 * Shows the characters of the gamer's current deck in a carousel, using one card controller that
 * is moved onto whichever carousel item is in the middle. Initialize picks a non-empty deck, or
 * after a return from the card summary only refreshes the shown character. It then starts auto
 * movement, shows the current card and subscribes to the carousel's events, which OnDisable
 * removes. Movement events become steps through the deck that skip empty slots. Selecting the
 * middle item opens the card summary, or a battle-in-progress popup offering to continue the
 * battle.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.Scenes.Messages;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using static BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants;

namespace BridaFen.Pulse.Presentation.Views
{
    public class CarouselDeckView : MonoBehaviour
    {
        [Inject] private BaseCardFactory _baseCardFactory;
        [Inject] private IDeckService _deckService;
        [Inject] private IGamerService _gamerService;
        [Inject] private ICharacterService _characterService;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;
        [Inject] private ISceneRequestService _sceneRequestService;
        [Inject] private IScreenNavigationService _screenNavigationService;
        [Inject] private ILocalizationService _localizationService;

        [SerializeField] private CarouselView2 carouselView;
        [SerializeField] private Text currentCardName;
        [SerializeField] private int rotationDirection = -1;

        private string cardNameFormat = "{0}";

        private AbstractCardController mainCardController;

        public bool Ready { get; private set; }

        /// <summary>
        /// When false, the next Initialize keeps the current deck, index and middle item and only
        /// refreshes the character. ShowCardSummaryScene clears it and Initialize sets it back.
        /// </summary>
        private bool reloadCards = true;

        /// <summary>
        /// Last carousel middle position seen, already multiplied by rotationDirection; movement
        /// events are turned into deltas against it.
        /// </summary>
        private int currentDraggerPosition;
        private int currentCardIndex;

        private IGamerDeck currentDeck;
        private CarouselItemView prevCarouselMiddleItem;

        private ICharacter currentCharacterModel;

        private const CardResolution CARD_RESOLUTION = CardResolution.High_Res;
        private const CharacterAssetType CARD_ASSET_TYPE = CharacterAssetType.Full;
        private const float LOADING_TIME = float.MaxValue;

        private void OnDisable()
        {
            carouselView.OnMovement -= OnCarouselViewMovement;
            carouselView.OnCurrentItemSelected -= OnCurrentCardSelected;
        }

        public void Initialize()
        {
            Ready = false;
            
            if (reloadCards) {
                currentCardIndex = 0;
                currentDraggerPosition = 0;
                prevCarouselMiddleItem = null;
                carouselView.Reset();
                carouselView.StopAutoMovement();
                bool useALLDecksAsFallback = false;
                int currentDeckIndex = -1;
                // Picks a deck. If the current deck is empty, the first pass asks the service to
                // set index -1 with the flag false, then loops to read the index again. If that
                // deck is also empty, the scan below takes the first non-empty deck from index 0
                // and stores it with the flag true. The loop ends once currentDeckIndex is not -1.
                do {
                    currentDeckIndex = _deckService.GetCurrentDeckIndex();
                    var decks = _gamerService.GetCurrentGamerDecks();
                    currentDeck = decks[currentDeckIndex];
                    if (currentDeck.IsEmpty) {
                        if (useALLDecksAsFallback == false) {
                            useALLDecksAsFallback = true;
                            _deckService.SetCurrentDeckIndex(-1, false);
                            currentDeckIndex = -1;
                        } else {
                            currentDeckIndex = -1;
                            do {
                                currentDeckIndex++;
                                currentDeck = decks[currentDeckIndex];
                            } while (currentDeck.IsEmpty);

                            // The card controller is created once, with rarity effects off, and
                            // reused on every later Initialize.
                            if (mainCardController == null) {
                                mainCardController = _baseCardFactory.Create();
                                mainCardController.ShowRarityVFX(false);
                            }
                            _deckService.SetCurrentDeckIndex(currentDeckIndex, true);
                        }
                    } else {
                        if (mainCardController == null) {
                            mainCardController = _baseCardFactory.Create();
                            mainCardController.ShowRarityVFX(false);
                        }
                    }
                } while (currentDeckIndex == -1);
            } else {
                RefreshCharacter();
            }
            reloadCards = true;
            // When the reload branch ran, prevCarouselMiddleItem is null here, so the first card
            // shows without the scroll sound.
            StopLoading();
            SetCurrentCard();
            // These handlers pair with the removals in OnDisable.
            carouselView.OnMovement += OnCarouselViewMovement;
            carouselView.OnCurrentItemSelected += OnCurrentCardSelected;
        }

        /// <summary>
        /// Needs mainCardController, which exists only after Initialize has found a deck.
        /// </summary>
        public void CleanResources()
        {
            mainCardController.ClearData();
        }

        private void StopLoading() {
            carouselView.StartAutoMovement();
            Ready = true;
        }

        private void OnCurrentCardSelected()
        {
            AudioTrigger trigger = AudioTrigger.Card_tap;
            trigger.PlaySfx(null);
            ShowCardSummaryScene();
        }

        public void ShowCardSummaryScene()
        {
            IGamerCurrentStage gamerCurrentStage = _gamerService.GetCurrentStage();
            long currentCharacterID = currentDeck.GetCharacterAtIndex(currentCardIndex);
            // While the current stage is active, the summary is not opened; the popup's callback
            // sends the player to ContinueBattle instead.
            if (gamerCurrentStage.IsActive) {
                PopupRequestModel errorPopup = _popupRequestService.GetBattleInProgressErrorPopup(
                    delegate {
                        ContinueBattle();
                    }, null);
                _popupService.Push(errorPopup, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
                return;
            }

            // Cleared so that the Initialize after returning from the summary keeps the carousel
            // where it was.
            reloadCards = false;
            SceneRequestModel sceneRequest = _sceneRequestService.BuildSceneRequestModel<SceneRequestModel>("CardSummaryScene", new object[] {currentCharacterID});
            _screenNavigationService.Push(sceneRequest, LoadingType.BlackScreen, false, false);
        }

        public void ContinueBattle()
        {
            BattleSceneRequestModel requestModel = _sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", new object[]
            {
                BattleConstants.BattleType.PVE
            });
            _screenNavigationService.Push(requestModel, LoadingType.FullScreen, false, true);
        }

        private void OnCarouselViewMovement(int currentMiddlePosition, float factor, int movementDirection)
        {
            // The default rotationDirection of -1 reverses the carousel's direction. For example,
            // a previous position of 0 and a reported position of 2 become -2, giving a delta of
            // -2, so the deck index moves back by two.
            currentMiddlePosition *= rotationDirection;
            movementDirection *= rotationDirection;

            int deltaPosition = currentMiddlePosition - currentDraggerPosition;
            currentDraggerPosition = currentMiddlePosition;

            NormalizeCurrentDeckIndex(deltaPosition, movementDirection);
            SetCurrentCard();

            var textColor = currentCardName.color;
            // factor becomes the name text's alpha.
            textColor.a = factor;
            currentCardName.color = textColor;
        }

        private void SetCurrentCard()
        {
            // Work is done only when the middle item changes, so small moves within one item do
            // not reload the character.
            if (carouselView.currentMiddleItem != prevCarouselMiddleItem)
            {
                currentCharacterModel = _characterService.GetCharacterById(currentDeck.GetCharacterAtIndex(currentCardIndex));
                mainCardController.UpdateCharacter(currentCharacterModel, false, false);
                carouselView.currentMiddleItem.AttachTransform(mainCardController.transform);
                currentCardName.text = string.Format(cardNameFormat, currentCharacterModel.LocalizedName);

                if (prevCarouselMiddleItem != null) {
                    AudioTrigger.Card_scroll.PlaySfx(null);
                }
                prevCarouselMiddleItem = carouselView.currentMiddleItem;
                mainCardController.ShowOpacity(false);
            }
        }

        private void RefreshCharacter()
        {
            mainCardController.UpdateCharacter(currentCharacterModel, false, false);
        }

        /// <summary>
        /// Wraps the index into the deck length. C# % keeps the sign, so a negative result is fixed
        /// afterwards: length 8, index 1 and delta -3 give -2 % 8 = -2, then 6. If that slot has no
        /// character, the method calls itself, stepping by movementDirection until it reaches a
        /// filled slot.
        /// </summary>
        private void NormalizeCurrentDeckIndex(int deltaPosition, int movementDirection)
        {
            currentCardIndex += deltaPosition;
            currentCardIndex %= currentDeck.DeckLength;
            if (currentCardIndex < 0) {
                currentCardIndex += currentDeck.DeckLength;
            }

            if (!currentDeck.CharacterExistsAtIndex(currentCardIndex)) {
                NormalizeCurrentDeckIndex(movementDirection, movementDirection);
            }
        }
    }
}
