/*
 * Drives the rune-equip tab for one character. It lists that character's runes of the current slot
 * type in a sorted scroll list, shows the picks as slot icons and in an attribute panel, and sends
 * them to the rune service on Accept. Initialize sets up the sort controller, whose current key
 * and direction UpdateValues, tab clicks and sort changes all use through SortItems. UpdateValues
 * saves a copy of the service's selected rune ids as a baseline. Taps then change the service's
 * selection directly, and CheckIfChanges compares the two to set the accept button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.RuneModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Infrastructure.LocalStorage.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.UIControllers
{
    public class RuneTabController : MonoBehaviour
    {
        /// <summary>
        /// The local-storage key under which the last chosen sort key is saved and read back.
        /// </summary>
        const string LOCAL_FILTER_STORAGE_KEY = "RuneTabSortOptions";
        [Inject] IRuneService _runeService;
        [Inject] RuneCellFactory _runeCellFactory;
        [Inject] IErrorController _errorController;
        [Inject] ILocalStorageService _localStorageService;
        [SerializeField] CardSummaryViewsController viewsController;
        [SerializeField] CardAttributesDisplayView attributesView;
        [SerializeField] ScrollRect runeScrollRect;
        [SerializeField] VerticalLayoutGroup runeScrollLayout;
        [SerializeField] TabComponent slotsTabs;
        [SerializeField] List<RuneSlotView> runeSlots;
        [SerializeField] SortController sortController;
        [SerializeField] App.Controllers.Common.ExtendedTextController textController;
        [SerializeField] Button acceptButton;

        /// <summary>
        /// Both are set by UpdateValues; OnRuneAdded is only invoked after a successful Accept.
        /// </summary>
        ICharacterProfileStats characterStats;
        Action OnRuneAdded;

        /// <summary>
        /// The slot type currently listed; its integer value minus one is both the tab index and
        /// the index into runeSlots.
        /// </summary>
        RuneConstants.RuneType runeType;
        /// <summary>
        /// Holds the list cell currently shown as selected for a slot type, so a later tap can
        /// unselect it.
        /// </summary>
        Dictionary<RuneConstants.RuneType, Controllers.GamerControllers.RuneCellController> selectedCells = new Dictionary<RuneConstants.RuneType, Controllers.GamerControllers.RuneCellController>();
        /// <summary>
        /// The selected rune id per slot type as it was when UpdateValues ran; CheckIfChanges
        /// compares against it.
        /// </summary>
        Dictionary<RuneConstants.RuneType, long> initialRuneUUIDs = new Dictionary<RuneConstants.RuneType, long>();
        /// <summary>
        /// Every cell GameObject created by SetupRunes, kept so CleanResources can destroy them
        /// before a rebuild.
        /// </summary>
        List<GameObject> scrollListItems = new List<GameObject>();
        bool initialized = false;

        public void Initialize()
        {
            // The initialized flag keeps the stored sort key from being read, and the sort
            // controller from being set up, more than once.
            if(!initialized)
            {
                int index = 0;
                string storedSortOption = _localStorageService.GetString(LOCAL_FILTER_STORAGE_KEY);
                if(!string.IsNullOrEmpty(storedSortOption) && !storedSortOption.IsNullOrEmpty())
                {
                    // IndexOf gives the stored key's position in the comparer key order, or -1 if
                    // that key is no longer among them; the value is passed on to Setup unchanged.
                    index = DeckConstants.runeSortComparer.Keys.ToList().IndexOf(storedSortOption);
                }
                // SortItems is handed over as the callback for sort changes, so changing the sort
                // rebuilds the list and saves the key.
                sortController.Setup( new List<string>(DeckConstants.runeSortComparer.Keys), SortItems, null, index);
            }
            initialized = true;
          
        }

        /// <summary>
        /// Resets the tab for a character and selects the given slot type's tab, which defaults to
        /// Helmet.
        /// </summary>
        public void UpdateValues( Domain.GamerModule.ICharacterProfileStats characterStats,  Action OnRuneAdded, RuneConstants.RuneType runeType = RuneConstants.RuneType.Helmet )
        {
            this.characterStats = characterStats;
            this.OnRuneAdded = OnRuneAdded;
            this.runeType = runeType;

            // The service has to be initialized for this character before its selection is copied;
            // the copy below is the baseline for CheckIfChanges.
            _runeService.InitializeCardRunes(characterStats);
            // The selection is copied into a new dictionary, so later SelectRune and UnSelectRune
            // calls do not change the baseline.
            initialRuneUUIDs = new Dictionary<RuneConstants.RuneType, long>(_runeService.SelectedRuneUUIDs);

            selectedCells.Clear();
            CleanSlots();
            attributesView.Reset();
            attributesView.Init(characterStats);

            // Tab indices are zero-based while slot type values start at one, so a type with value
            // 3 opens tab 2 and uses key "loc_rune_tab_3".
            slotsTabs.Init((int)runeType - 1, OnTabClicked);
            textController.LocalizationKey = "loc_rune_tab_" + (int)runeType;

            SetRuneSlots(characterStats.Runes);

            // CheckIfChanges returns true when nothing differs, so right after the baseline is
            // taken this disables the accept button.
            acceptButton.interactable = !CheckIfChanges();

            SortItems(sortController.CurrentSortKey, sortController.CurrentReverseSort);
        }

        /// <summary>
        /// Returns true only when every slot type has the same selected rune id in the service as
        /// in the baseline, and is empty or filled in both.
        /// </summary>
        public bool CheckIfChanges()
        {
            bool identical = true;
            // Slot types are read as the integers 1 up to the number of enum names; a value with
            // no entry in either dictionary counts as unchanged.
            for (int i = 1; i <= Enum.GetNames(typeof(RuneConstants.RuneType)).Length; i++)// Skip 0
            {
                RuneConstants.RuneType value = (RuneConstants.RuneType)i;
                long newRune = -1;
                long initialRune = -1;
                bool containsNew = _runeService.SelectedRuneUUIDs.TryGetValue(value, out newRune);
                bool containsOriginal = initialRuneUUIDs.TryGetValue(value, out initialRune);

                // Comparing the ids alone is not enough, because a missing entry leaves the out
                // value at 0. Empty in one state and holding id 0 in the other would match, so
                // presence is compared too.
                identical = identical && initialRune == newRune && containsNew == containsOriginal; // We need to check if the slot was empty on the currect sate and the new one

            }
            return identical;
        }

        /// <summary>
        /// Rebuilds the visible list for the current slot type in the given order and saves the
        /// sort key for the next Initialize.
        /// </summary>
        void SortItems( string sortKey, bool reverse )
        {
            // Works on a copy, so the filtering and sorting below do not reorder the service's own
            // list.
            List<IRuneProfile> runes = _runeService.RunesForCharacterStats( characterStats ).CloneList().FindAll( r => r.RuneType == runeType );

            runes.Sort( DeckConstants.runeSortComparer[ sortKey] );
            if( reverse )
            {
                runes.Reverse();
            }

            SetupRunes( runes );
            _localStorageService.Save(LOCAL_FILTER_STORAGE_KEY, sortKey);
        }

        /// <summary>
        /// Clears every slot icon, then fills one slot per rune by type. For example, a rune whose
        /// type value is 2 goes to runeSlots[1].
        /// </summary>
        void SetRuneSlots( List<IRuneProfile> runes )
        {
            foreach( RuneSlotView runeSloteView in runeSlots )
            {
                runeSloteView.Reset();
            }
            foreach(IRuneProfile rune in runes)
            {
                int index = (int)rune.RuneType - 1;
                runeSlots[index].Init(rune.RuneType, rune.IconID);
            }
        }

        /// <summary>
        /// Destroys the old cells and creates one cell per rune in the given order. It marks the
        /// one matching this slot type's selection and sets the content height by hand.
        /// </summary>
        void SetupRunes( List<IRuneProfile> playerRunes )
        {
            float scrollerSize = 0;
            long runeUUID = 0;
            RectTransform contentRect = runeScrollLayout.transform as RectTransform;

            // The scroll position is reset before the old cells are removed and the new ones
            // added.
            runeScrollRect.normalizedPosition = Vector2.zero;

            CleanResources();

            // If no rune is selected for this type, runeUUID stays 0, and the check below then
            // matches no cell.
            _runeService.SelectedRuneUUIDs.TryGetValue(runeType, out runeUUID);
            foreach( IRuneProfile rune in playerRunes )
            {
                bool isSelectedByCharacter = (rune.UUID == runeUUID && runeUUID != 0);
                // A rune counts as selected only if it also belongs to this character; otherwise
                // it is flagged through isSelectedByCharacter alone.
                bool isSelected = (rune.EquippedBy == characterStats.Id) ? isSelectedByCharacter : false;
                Controllers.GamerControllers.RuneCellController cell = _runeCellFactory.Create();
                RectTransform cellRect = cell.transform as RectTransform;
                LayoutElement cellLayout = cellRect.GetComponent<LayoutElement>();
                // isSelected implies isSelectedByCharacter, so this records the cell whenever its
                // id matches the current selection.
                if(isSelected || isSelectedByCharacter)
                {
                    selectedCells[runeType] = cell;
                }
                cell.Init( rune, isSelected, isSelectedByCharacter, OnRuneClicked );

                cellRect.SetParent( contentRect );
                cellRect.localScale = Vector3.one;
                cellRect.localPosition = Vector3.zero;

                scrollListItems.Add( cellRect.gameObject );

                // Each cell adds its minimum height plus one spacing. For example, 4 cells at 100
                // with spacing 10 give a content height of 440.
                scrollerSize += cellLayout.minHeight;
                scrollerSize += runeScrollLayout.spacing;
            }

            contentRect.sizeDelta = new Vector2( contentRect.sizeDelta.x, scrollerSize );
            runeScrollRect.content.localPosition = Vector3.zero;
        }

        void OnTabClicked( int tab )
        {
            // Maps the zero-based tab back to the slot type, e.g. tab 0 gives type 1. The list is
            // then rebuilt for that type.
            this.runeType = (RuneConstants.RuneType)(tab + 1);
            SortItems( sortController.CurrentSortKey, sortController.CurrentReverseSort);
            textController.LocalizationKey = "loc_rune_tab_" + (int)runeType;
        }

        /// <summary>
        /// Toggles the tapped rune for the current slot type. Any rune already selected for that
        /// type is first unselected and its stat boost removed. If the tapped rune was not that
        /// one, it is selected and its boost added; otherwise the slot is left empty.
        /// </summary>
        void OnRuneClicked( long runeUUID, Controllers.GamerControllers.RuneCellController cellTapped )
        {
            long currentRuneUUID = 0;
            int index = (int)this.runeType - 1;
            AudioTrigger audiotrigger = AudioTrigger.NONE;

            // remove the stats from deselected
            if( _runeService.SelectedRuneUUIDs.TryGetValue( runeType, out currentRuneUUID ) )
            {
                // This point is only reached when the service holds a selection for this type;
                // selectedCells is expected to hold the matching cell.
                selectedCells[runeType].UnSelect();
                selectedCells.Remove( runeType );
                _runeService.UnSelectRune( runeType, currentRuneUUID );
                IStatsBoost runeAttribute = _runeService.BuildStatsBoostForRuneProfile( currentRuneUUID );
                attributesView.RemoveStatsBoost( runeAttribute );
            }

            // selecting a new rune if different from the old one
            if( runeUUID != currentRuneUUID )
            {

                // Example: with rune 42 selected, tapping 57 swaps the selection to 57 and plays
                // the equip sound. Tapping 42 again leaves the slot empty and plays the unequip
                // sound.
                _runeService.SelectRune( runeType, runeUUID );
                selectedCells.Add( runeType,  cellTapped );
                IStatsBoost runeAttribute = _runeService.BuildStatsBoostForRuneProfile( runeUUID );
                IRuneProfile rune = _runeService.PlayerRunes.Find( x => x.UUID == runeUUID );
                runeSlots[index].Init( runeType, rune.IconID);
                attributesView.AddStatsBoost( runeAttribute );
                audiotrigger = AudioTrigger.Rune_equipped;
            }
            else {
                // The tapped rune was the one just unselected, so the slot icon is cleared.
                runeSlots[index].Reset();
                audiotrigger = AudioTrigger.Rune_unequipped;
            }
            acceptButton.interactable = !CheckIfChanges();
            if( audiotrigger != AudioTrigger.NONE )
            {
                AudioTriggerExtensions.PlaySfx( audiotrigger );
            }
        }

        /// <summary>
        /// Sends the current selection for this character to the rune service; the two callbacks
        /// below handle the reply.
        /// </summary>
        public void Accept()
        {
            _runeService.RefreshRunes<BaseResponse>( characterStats, OnEquipRuneSuccess, OnEquipRuneFailure );
        }

        public void Cancel()
        {
            // Slides the views back to 0 and passes HideAllTabs along as the second argument; the
            // success path passes null instead.
            viewsController.MoveToPercentage( 0, viewsController.HideAllTabs );
        }

        /// <summary>
        /// Destroys every list cell created by SetupRunes and empties the tracking list.
        /// </summary>
        public void CleanResources()
        {
            for( int i = 0; i < scrollListItems.Count; ++i )
            {
                Destroy( scrollListItems[i] );
            }

            scrollListItems.Clear();
        }

        /// <summary>
        /// Calls CleanResources on each slot view; UpdateValues does this before filling the slots
        /// again.
        /// </summary>
        public void CleanSlots()
        {
            for(int i = 0;i < runeSlots.Count; ++i)
            {
                runeSlots[i].CleanResources();
            }
        }

        /// <summary>
        /// Hands the error to the shared error controller with no follow-up action.
        /// </summary>
        void OnEquipRuneFailure( IErrors errorMessage )
        {
            _errorController.ProcessError( errorMessage, null, ErrorConstants.ErrorAction.NONE );
        }

        /// <summary>
        /// Tells the caller that runes changed, then slides the views back to 0.
        /// </summary>
        void OnEquipRuneSuccess( BaseResponse response )
        {
            if( OnRuneAdded != null )
            {
                OnRuneAdded();
            }
            viewsController.MoveToPercentage( 0, null );
        }
    }
}
