/*
 * Runs the deck-building scene: a deck panel, a collection list that cards are dragged from, and a
 * drag manager that reports short taps, long taps and pointer releases. The scene has a viewing
 * mode and an edit mode. Entering edit mode shows class boosts and either shows or hides the
 * collection; leaving it puts the widget back in NOTSHOWINGCOLLECTION. Accept saves through the
 * deck controller while a flag blocks repeat saves, and Cancel rebuilds the decks from gamer data.
 * A gamer-update handler is registered after injection and on enable, and removed on disable and
 * destroy; it refreshes both panels when server data changes.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.ClassBoost;
using BridaFen.Pulse.App.Controllers.Deck;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using BridaFen.Pulse.App.DragAndDropFramework.GeneralController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Services;
using Zenject;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using IGamer = BridaFen.Pulse.Domain.GamerModule.IGamer;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class DeckSceneController : BaseNavigationSceneController<DeckSceneModel>
    {
        #region Serialized Fields

        [SerializeField]
        private DeckController deckController;

        [SerializeField]
        private CollectionController collectionController;

        [SerializeField]
        private CollectionWidgetController collectionWidgetController;

        [SerializeField]
        private DragGeneralController dragManager;

        [SerializeField]
        private DeckMultiClassBoostController deckMultiClassBoostController;

        #endregion

        #region Injected Fields

        [Inject] private IDeckService _deckService;
        [Inject] private IGamerService _gamerService;
        [Inject] private IErrorController _errorController;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;
        [Inject] private ILocalizationService _localizationService;
        [Inject] private IDataModelService _dataModelService;

        #endregion

        #region Private Fields

        /// <summary>
        /// True from the moment a save starts until its success or error callback runs. While it is
        /// set, AcceptButtonClicked returns at once, so repeated taps cannot start a second save.
        /// </summary>
        private bool savingInProgress;

        #endregion

        #region Private initialize

        /// <summary>
        /// The handler is removed before it is added, so running this both after injection and
        /// again from OnEnable leaves one registration instead of two.
        /// </summary>
        [PostInject]
        private void SetupListeners()
        {
            _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
        }

        public override void Initialize()
        {
            base.Initialize();
            // When the scene comes back from cache, the controllers keep their callbacks and
            // state, so only the class boost panel is set up again below.
            if (!CachingThisScene)
            {
                InitializeDeckController();
                InitializeCollectionController();
                InitializeDragManager();
                LeaveEditDeckMode();
            }

            deckMultiClassBoostController.Initialize(_modelData.ClassBoost);

            Profiler.maxNumberOfSamplesPerFrame = 8000000;
        }

        public override void Reload()
        {
            //Does nothing
        }

        public override void CleanResources()
        {
            base.CleanResources();

            deckController.Clear();
            collectionController.Clear();
        }

        #endregion

        #region Callbacks    

        private void InitializeDeckController()
        {
            deckController.OnCardSlotClicked = OnCardSlotClicked;
            deckController.OnAutoDeckClicked = OnAutoDeckClicked;
            deckController.OnAutoFillClicked = OnAutoFillClicked;
            // Clearing the deck and changing it share one path: reload the collection, show it,
            // and enter edit mode with the auto and clear buttons hidden.
            deckController.OnClearDeckClicked = ReloadAndInitializeDelayed;
            deckController.OnDeckChanged = ReloadAndInitializeDelayed;
            deckController.Initialize(dragManager, _modelData.showFooter, _modelData.ClassBoost);
        }

        private void InitializeDragManager()
        {
            dragManager.OnLongTapCallback = OnLongTapCallback;
            dragManager.OnShortTapCallback = OnShortTapCallback;
            dragManager.OnPointerUpCallback = OnPointerUpCallback;
        }

        private void OnShortTapCallback(DragActor actor)
        {
            var cardController = actor.GetComponent<DeckListCardController>();

            if (cardController != null)
            {
                var characterId = cardController.CharacterCellData.Character.Id;

                // Any state other than NOTSHOWINGCOLLECTION means the deck is being edited. In
                // that case the tap opens a card details popup over the scene; otherwise it
                // navigates to the card summary scene.
                if (collectionWidgetController.SceneState != DeckSceneState.NOTSHOWINGCOLLECTION)
                {
                    var characterIds = _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()].Characters;
                    var characterIdIndex = characterIds.IndexOf(characterId);

                    // A tapped card that is not in the current deck is shown against the whole
                    // collection instead. Example: collection ids [7, 12, 30] and tapped id 12
                    // give the list [7, 12, 30] and index 1. If the id is not in the collection
                    // either, the index stays -1.
                    if (characterIdIndex == -1)
                    {
                        // Characters builds a new list on each read, so refilling it leaves the
                        // current deck as it is.
                        characterIds.Clear();

                        for (var i = 0; i < collectionController.ItemDataList.Count; i++)
                        {
                            characterIds.Add(collectionController.ItemDataList[i].Character.Id);

                            if (collectionController.ItemDataList[i].Character.Id == characterId)
                            {
                                characterIdIndex = i;
                            }
                        }
                    }

                    var popupModel = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup",
                                                                              characterIds,
                                                                              characterIdIndex,
                                                                              _modelData.ClassBoost);

                    _popupService.Push(popupModel, LoadingType.TimeBasedSpinnerOverlay);
                }
                else
                {
                    var parameters = new object[] {characterId, null, _modelData.ClassBoost};
                    var sceneRequestModel = _sceneRequestService.BuildSceneRequestModel<SceneRequestModel>("CardSummaryScene", parameters);

                    _screenNavigationService.Push(sceneRequestModel, LoadingType.BlackScreen);
                }
                // The tap sound plays in both branches, for every tap on a deck list card.
                var cardTap = AudioTrigger.Card_tap;
                cardTap.PlaySfx();
            }
        }

        private void OnPointerUpCallback(DragActor actor)
        {
            deckController.ShowRemoveArea(false);
            deckController.OnDragEnded();
        }

        /// <summary>
        /// A long tap starts a drag. If the deck is not yet being edited, edit mode is entered with
        /// the collection hidden; if it is, the collection's scrolling is stopped. A visible
        /// collection is hidden before the dragged actor goes to the deck controller.
        /// </summary>
        private void OnLongTapCallback(DragActor actor)
        {
            deckController.ShowRemoveArea(true);

            if (!deckController.IsEditing)
            {
                InitializeEditDeckMode(false);
            }
            else
            {
                collectionController.StopScroll();
            }

            if (collectionWidgetController.SceneState == DeckSceneState.SHOWINGCOLLECTION)
            {
                ShowHideCollection(false);
            }

            deckController.OnDragStart(actor);
        }

        private void InitializeCollectionController()
        {
            var collectionIds = _gamerService.GetGamerCharacterIdsList();
            collectionController.Initialize(collectionIds, dragManager, _modelData.ClassBoost);
        }

        private void ReloadAndInitialize()
        {
            ReloadCollection();

            InitializeEditDeckMode(true);
        }

        /// <summary>
        /// After an auto-built deck, edit mode is entered with the collection hidden, which leaves
        /// the auto and clear buttons visible.
        /// </summary>
        private void OnAutoDeckClicked()
        {
            ReloadCollection();

            InitializeEditDeckMode(false);
        }

        /// <summary>
        /// Auto fill only reloads the collection; the edit mode and panel state stay as they are.
        /// </summary>
        private void OnAutoFillClicked()
        {
            ReloadCollection();
        }

        private void ReloadAndInitializeDelayed()
        {
            ReloadCollection();
            collectionWidgetController.AutoShowCollection();
            deckController.InitializeEditDeckMode();
            deckController.ShowAutoClearButtons(false);
        }

        private void OnCardSlotClicked()
        {
            InitializeEditDeckMode(true);
        }

        /// <summary>
        /// Any state other than SHOWINGCOLLECTION counts as not showing, so pressing from
        /// NOTSHOWINGCOLLECTION shows the collection.
        /// </summary>
        public void ShowCollectionButtonPressed()
        {
            ShowHideCollection(!(collectionWidgetController.SceneState == DeckSceneState.SHOWINGCOLLECTION));
        }

        #endregion

        #region Actions

        public void InitializeEditDeckMode(bool showCollection)
        {
            deckController.InitializeEditDeckMode();
            ShowHideCollection(showCollection);
            deckMultiClassBoostController.ShowClassBoosts(true);
        }

        /// <summary>
        /// The auto and clear buttons are visible only while the collection is hidden, so the
        /// buttons and the collection never appear together.
        /// </summary>
        private void ShowHideCollection(bool showCollection)
        {
            if (showCollection)
            {
                collectionWidgetController.SceneState = DeckSceneState.SHOWINGCOLLECTION;
                deckController.ShowAutoClearButtons(false);
            }
            else
            {
                collectionWidgetController.SceneState = DeckSceneState.COLLECTIONHIDDEN;
                deckController.ShowAutoClearButtons(true);
            }
        }

        /// <summary>
        /// Reverses InitializeEditDeckMode: the widget returns to the viewing state and class
        /// boosts are hidden, while the auto and clear buttons stay visible.
        /// </summary>
        public void LeaveEditDeckMode()
        {
            collectionWidgetController.SceneState = DeckSceneState.NOTSHOWINGCOLLECTION;
            deckController.LeaveEditDeckMode();
            deckController.ShowAutoClearButtons(true);
            deckMultiClassBoostController.ShowClassBoosts(false);
        }

        public void ReloadCollection()
        {
            collectionController.ReloadData();
        }

        public void CancelButtonClicked()
        {
            // Decks are rebuilt from gamer data first, so the view reload that follows shows the
            // saved deck rather than the edited one.
            _deckService.SetupDecksFromGamer();

            deckController.ReloadView();
            ReloadCollection();
            LeaveEditDeckMode();
        }

        public void AcceptButtonClicked()
        {
            if (savingInProgress)
            {
                return;
            }

            // An incomplete deck is not saved. The first callback given to the warning popup is
            // CancelButtonClicked, which drops the edits; the second callback is null.
            if (!deckController.GamerDeck.IsFull)
            {
                var popupModelIncomplete = _popupRequestService.GetYesNoPopup(
                                                                              "StandardPopup",
                                                                              _localizationService.GetStringForKey("loc_error_deck_not_saved_title"),
                                                                              _localizationService.GetStringForKey("loc_error_deck_not_saved_message"),
                                                                              CancelButtonClicked,
                                                                              null,
                                                                              Pulse.Presentation.Popups.MessageType.Warning,
                                                                              "loc_generic_accept",
                                                                              "loc_generic_cancel");

                _popupService.QueuePush(popupModelIncomplete, LoadingType.TimeBasedSpinnerOverlay);
            }
            else
            {
                // The flag is set before the call, so a success or error callback that fires
                // synchronously still leaves it cleared.
                savingInProgress = true;
                deckController.SaveDeck(OnSaveDeckSuccess, OnSaveDeckError);
            }
        }

        private void OnSaveDeckSuccess()
        {
            savingInProgress = false;
            LeaveEditDeckMode();
        }

        private void OnSaveDeckError(IErrors error)
        {
            savingInProgress = false;
            _errorController.ProcessError(error);
        }

        public void ShowBalance()
        {
            var popupModel = _popupRequestService.GetDeckBalancePopup("DeckBalancePopup", deckController.GamerDeck);
            _popupService.QueuePush(popupModel, LoadingType.TimeBasedSpinnerOverlay);
        }

        public void ShowSkillPrep()
        {
            // The popup receives a callback that resets the deck controller whenever the popup
            // invokes it.
            var popupModel = _popupRequestService.GetSkillPrepPopup("SkillPrepPopup", deckController.GamerDeck, _modelData.showFooter, _modelData.showHeader, () =>
            {
                deckController.ResetDeckController();
            });
            _popupService.QueuePush(popupModel, LoadingType.TimeBasedSpinnerOverlay);
        }

        public void OnTabClicked(int tabIndex)
        {
            // Tapping the tab that is already selected does nothing. Otherwise the index changes
            // first, so the reset and reload that follow act on the newly selected deck.
            if (tabIndex == _deckService.GetCurrentDeckIndex())
            {
                return;
            }
            _deckService.SetCurrentDeckIndex(tabIndex);
            deckController.ResetDeckController();
            ReloadCollection();
        }

        protected void HandleGamerUpdated(object collectionObject)
        {
            // Updates that arrive while the scene is inactive are ignored. The collection's data
            // list is rebuilt from the current character ids before the views reload.
            if (isActiveAndEnabled)
            {
                var gamerCharacterIds = _gamerService.GetGamerCharacterIdsList();

                collectionController.CreateContentDataList(gamerCharacterIds);
                deckController.ReloadView();
                ReloadCollection();
            }
        }

        public void OnDisable()
        {
            if (_dataModelService != null)
            {
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            }
        }

        public void OnDestroy()
        {
            if (_dataModelService != null)
            {
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            }
        }

        public void OnEnable()
        {
            // Before injection the field is null, and the post-injection step registers the
            // handler instead.
            if (_dataModelService != null)
            {
                SetupListeners();
            }
        }

        public override void HandleBackButton(out bool handled)
        {
            // The back button is always consumed here: while editing it discards the edits,
            // otherwise it closes the scene.
            handled = true;

            if (deckController.IsEditing)
            {
                CancelButtonClicked();
            }
            else
            {
                Close();
            }
        }
        #endregion
    }
}
