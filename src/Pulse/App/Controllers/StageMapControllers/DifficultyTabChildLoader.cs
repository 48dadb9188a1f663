/*
 * Builds one tab per difficulty in master data and keeps them in viewDictionary by difficulty id.
 * Init creates the tabs, groups their buttons as radio buttons and wires clicks that store the
 * chosen difficulty both as current and for the region. The Region setter then marks each tab
 * locked or open through the region service, and locked tabs open a popup. DisableExcept and
 * EnableAll switch between a single read-only tab and the full set. Init has to run before the
 * other members, which all read the dictionary it fills.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RegionModule.Services;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.StageMapControllers
{
    public class DifficultyTabChildLoader : ChildPrefabLoader<DifficultySwitchTabView>
    {
        private const string LOCKED_POPUP_TITLE_KEY = "loc_hard_mode_locked_popup_title";
        private const string LOCKED_POPUP_MESSAGE_KEY = "loc_hard_mode_locked_popup_message";

        [SerializeField] private RadioButtons radioButtons;

        [Inject] private IDataModelService _dataModelService;
        [Inject] private IWorldMapService _worldMapService;
        [Inject] IRegionService _regionService;
        [Inject] private IPopupService _popupService;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private ILocalizationService _localizationService;

        /// <summary>
        /// Indexed by difficulty id minus one, so difficulty 1 uses the first color.
        /// </summary>
        private Color[] difficultyColors;
        private Color disabledImageColor;
        /// <summary>
        /// The last region given to Region. Click handlers and EnableAll read it later.
        /// </summary>
        private IRegion region;
        private Dictionary<long, DifficultySwitchTabView> viewDictionary = new Dictionary<long, DifficultySwitchTabView>();

        public void Init(Color[] difficultyColors, Color disabledImageColor)
        {
            this.difficultyColors = difficultyColors;
            this.disabledImageColor = disabledImageColor;
            var difficulties = _dataModelService.GetDictionaryMasterDataModel<IDifficulty>();
            Amount = difficulties.Count;
            // The table is cleared so a repeated Init rebuilds it from the current tabs.
            viewDictionary.Clear();
            var buttons = new List<Button>();
            for (var i = 0; i < Amount; i++)
            {
                var view = GetChild(i);
                buttons.Add(view.button);
                // Master data is read by key 1 + i, so difficulties must be keyed 1 to n with no
                // gaps. For i = 0 key 1 is read, and for i = 2 key 3 is read. A gap makes the
                // lookup throw.
                var difficulty = difficulties[1 + i];

                view.Id = difficulty.Id;
                view.nameText.SetText(difficulty.LocalizedName);
                // Add throws if two difficulties have the same id.
                viewDictionary.Add(view.Id, view);
            }

            radioButtons.Initialize(buttons);

            foreach (var kvp in viewDictionary)
            {
                var view = kvp.Value;
                // Each foreach pass captures its own view, so every listener writes its own tab's
                // id. The region is read when the click happens, so the save goes to whichever
                // region Region last received.
                view.button.onClick.AddListenerOnce(() =>
                {
                    _worldMapService.CurrentDifficulty = view.Id;
                    _worldMapService.SaveDifficultyForRegion(region.Id, view.Id);
                });
            }
        }

        public long ActiveDifficulty
        {
            // Throws KeyNotFoundException for an id with no tab.
            set { radioButtons.activeButton = viewDictionary[value].button; }
        }

        public void DisableExcept(long difficultyId)
        {
            foreach (var kvp in viewDictionary)
            {
                // With tabs 1, 2 and 3 and difficultyId 2, tabs 1 and 3 are hidden, and tab 2
                // stays visible as a non-clickable label.
                var isActive = kvp.Key == difficultyId;
                var view = kvp.Value;
                view.gameObject.SetActive(isActive);
                if (!isActive)
                {
                    continue;
                }

                view.button.enabled = false;
                // For difficultyId 2 this reads difficultyColors[1].
                view.nameText.SetColor(difficultyColors[difficultyId - 1]);
                view.bgImage.color = disabledImageColor;
                view.bgImage.raycastTarget = false;
                view.lockImage.gameObject.SetActive(false);
            }
        }

        public void EnableAll()
        {
            foreach (var kvp in viewDictionary)
            {
                var view = kvp.Value;
                view.gameObject.SetActive(true);
                view.nameText.SetColor(Color.white);
                view.bgImage.color = Color.white;
                view.bgImage.raycastTarget = true;
                view.lockButtonState.On = false;
                view.lockImage.gameObject.SetActive(true);
                view.button.enabled = true;
            }

            // The loop above clears the lock state and turns pointer hits back on for every tab,
            // so the stored region is applied again to restore the locks. If no region has been
            // set, the setter returns and all tabs stay unlocked.
            Region = this.region;
        }

        public IRegion Region
        {
            set
            {
                if (value == null)
                {
                    return;
                }

                this.region = value;
                var difficulties = _dataModelService.GetDictionaryMasterDataModel<IDifficulty>();
                // Every difficulty key must have a tab in viewDictionary. Otherwise the lookup
                // below throws.
                foreach (var kvp in difficulties)
                {
                    var available = _regionService.IsRegionDifficultyAvailable(value.Id, kvp.Key);
                    var view = viewDictionary[kvp.Key];
                    if (!available)
                    {
                        // A locked tab stops taking pointer hits on its background and turns its
                        // lock state on. A click on its lock button opens the locked-mode popup.
                        view.bgImage.raycastTarget = false;
                        view.lockButtonState.On = true;
                        
                        view.lockButton.onClick.AddListenerOnce(HandleLockedButtonClicked);
                    }
                    else
                    {
                        view.nameText.SetColor(Color.white);
                        view.bgImage.raycastTarget = true;
                        view.lockButtonState.On = false;
                    }
                }
            }
        }
        
        void HandleLockedButtonClicked()
        {
            // Shows a simple OK popup whose title and message come from the two localization keys
            // above.
            var popup = _popupRequestService.GetSimpleOKPopup("StandardPopup", _localizationService.GetStringForKey(LOCKED_POPUP_TITLE_KEY), _localizationService.GetStringForKey(LOCKED_POPUP_MESSAGE_KEY), null, null, true);
            _popupService.Push( popup,LoadingType.TimeBasedSpinnerOverlay);
        }
    }
}
