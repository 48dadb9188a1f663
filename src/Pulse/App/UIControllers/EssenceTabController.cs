/*
 * Drives the essence tab of a character's detail screen. Initialize takes the character's stats
 * and the stat slot, rebuilds the candidate list, and feeds it to an EnhancedScroller through the
 * IEnhancedScrollerDelegate methods. Cell clicks record or drop pending choices per slot in the
 * essence service, which keeps them across tabs. Accept asks for confirmation, sends the insert
 * request, then chains one or two cut-in popups before OnEssencesAdded runs. A
 * transactionInProgress flag blocks Accept and Cancel while a request or confirmation is open.
 */
using System;
using System.Collections.Generic;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.EssenceModule.Service;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using EnhancedUI.EnhancedScroller;
using Zenject;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;

namespace BridaFen.Pulse.App.UIControllers
{
    public class EssenceTabController : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [Inject]
        private IEssenceService _essenceService;

        [Inject]
        private ICharacterService _cardService;

        [Inject]
        private EssenceCellFactory _essenceCellFactory;

        [Inject]
        private IPopupRequestService _popupRequestService;

        [Inject]
        private IPopupService _popupService;

        [Inject]
        private ILocalizationService _localizationService;

        [Inject]
        private IErrorController _errorController;

        [SerializeField]
        private RarityView rarityView;

        [SerializeField]
        private ClassRequirementIconView classRequirementIconView;

        [SerializeField]
        private AffinityRequirementIconView affinityRequirementIconView;

        [SerializeField]
        private CardSummaryViewsController viewsController;

        [SerializeField]
        private EnhancedScroller myScroller;

        [SerializeField]
        private VerticalLayoutGroup essencesScrollLayout;

        [SerializeField]
        private CardEssencesDisplayView essenceDisplayView;

        [SerializeField]
        private TabComponent tabComponent;

        [SerializeField]
        private EssenceActivatedController essenceActivatedPrefab;

        [SerializeField]
        private GameObject noEssencesLabel;

        [SerializeField]
        private EnhancedScrollerCellView essencePrefab;

        [SerializeField]
        private CanvasGroup buttonCanvasGroup;

        [SerializeField]
        private Button acceptButton;

        /// <summary>
        /// Called once the insert and every cut-in popup have finished. Each tab switch passes it
        /// through again.
        /// </summary>
        private Action OnEssencesAdded;
        /// <summary>
        /// Stat slot shown by this tab. Its enum value is the tab index plus one, so stats are
        /// numbered from 1.
        /// </summary>
        private CharacterConstants.StatsType statSelected;
        private ICharacterProfileStats characterStats;

        /// <summary>
        /// Candidates shown by the scroller. It stays empty when the slot already has an equipped
        /// essence.
        /// </summary>
        private List<IGamerSoul> essenceItemDataList;
        /// <summary>
        /// Essence already equipped in the selected slot, or null. GetCellView uses it to decide
        /// whether cells take clicks.
        /// </summary>
        private ISouls equippedEssence;

        /// <summary>
        /// Cell currently shown as selected, so that selecting another cell can unselect it.
        /// </summary>
        private EssenceCellController lastSelectedEssence;
        /// <summary>
        /// Size read from essencePrefab's RectTransform. Every cell uses this size.
        /// </summary>
        private Vector2 cellSize;
        /// <summary>
        /// True from Accept until success, failure or cancel. It is used to ignore repeated Accept
        /// and Cancel presses.
        /// </summary>
        private bool transactionInProgress;

        public void InitializeService()
        {
            // The same call is made again by Cancel.
            _essenceService.InitializePlayerEssences();
        }

        public void Initialize(ICharacterProfileStats characterStats, Action OnEssencesAdded, CharacterConstants.StatsType statSelected = CharacterConstants.StatsType.HP)
        {
            // The fields must be set before CreateDataList reads them. The scroller calls back
            // into this object and reads essenceItemDataList, which CreateDataList creates.
            this.statSelected = statSelected;
            this.characterStats = characterStats;
            this.OnEssencesAdded = OnEssencesAdded;

            // Hidden first, so a slot with nothing equipped does not keep showing the previous
            // tab's activated essence.
            essenceActivatedPrefab.gameObject.SetActive(false);
            cellSize = essencePrefab.gameObject.GetComponent<RectTransform>().rect.size;

            CreateDataList();

            // The delegate is assigned before ForceRefresh, so the scroller rebuilds its cells
            // from the new list.
            myScroller.Delegate = this;
            myScroller.ForceRefresh();

            // Converts the stat back to a zero-based tab index. For example, HP with value 1
            // selects tab 0.
            tabComponent.Init((int)statSelected - 1, OnTabClicked);
        }

        private void CreateDataList()
        {
            equippedEssence = null;
            essenceItemDataList = new List<IGamerSoul>();

            // Requirement values of -1 mean no rarity or affinity requirement. The class
            // requirement counts only when it is above 0.
            long rarityReq = characterStats.SoulFusion.GetRarityRequirement(statSelected);
            long classReq = characterStats.SoulFusion.GetClassRequirement(statSelected);
            long affinityReq = characterStats.SoulFusion.GetAffinityRequirement(statSelected);

            if (rarityReq != -1)
            {
                if(rarityView != null)
                    rarityView.UpdateView((int)rarityReq);
            }

            // Both icons are cleared first, so a slot without a class or affinity requirement
            // shows no leftover icon from the previous tab.
            affinityRequirementIconView.Clear();
            classRequirementIconView.Clear();
            if (classReq > 0 && classRequirementIconView != null)
            {
                classRequirementIconView.UpdateView(CharacterConstants.Affinity.None, characterStats.SoulFusion.GetCardClassRequirementString(statSelected));
            }
            if (affinityReq != -1 && affinityRequirementIconView != null)
            {
                affinityRequirementIconView.UpdateView(characterStats.SoulFusion.GetAffinityRequirementString(statSelected));
            }

            // An already equipped slot only shows the activated view, so the candidate list stays
            // empty.
            if (characterStats.Essences.TryGetValue(statSelected, out equippedEssence))
            {
                essenceActivatedPrefab.gameObject.SetActive(true);
                essenceActivatedPrefab.Inject();
                essenceActivatedPrefab.Init(characterStats.SoulFusion.GetSlotBonusValue(statSelected), statSelected, equippedEssence);
            }
            else
            {
                long essenceOnSlot = 0;
                // essenceOnSlot stays 0 when nothing is pending for this slot.
                _essenceService.SelectedEssenceUUIDs.TryGetValue(statSelected, out essenceOnSlot);
                // Keeps essences the player still owns (Num > 0) and also the one pending for this
                // slot, even if its Num is 0.
                essenceItemDataList = _essenceService.PlayerEssences.FindAll(x => (x.Num > 0 || x.Id == essenceOnSlot));

                if (rarityReq != -1)
                {
                    // Each active requirement narrows the list further. Rarity must be at least
                    // the requirement, while class and affinity must match exactly.
                    essenceItemDataList = essenceItemDataList.FindAll(x => x.SoulsModel.Rarity >= rarityReq);
                }
                if (classReq > 0)
                {
                    essenceItemDataList = essenceItemDataList.FindAll(x => x.SoulsModel.CardClass == (int)classReq);
                }
                if (affinityReq != -1)
                {
                    essenceItemDataList = essenceItemDataList.FindAll(x => x.SoulsModel.Affinity == (int)affinityReq);
                }
            }

            // The empty label shows only when there are no candidates and nothing is equipped.
            noEssencesLabel.SetActive(essenceItemDataList.Count == 0 && equippedEssence == null);

            UpdateEssenceDisplayView();
        }

        private void UpdateEssenceDisplayView()
        {
            equippedEssence = null;
            // This local list shadows the field, so the scroller's data is not changed here.
            List<IGamerSoul> essenceItemDataList = new List<IGamerSoul>();

            // Every slot with a pending selection is marked VesselFull, so the display shows all
            // pending choices, not only this tab's.
            Dictionary<CharacterConstants.StatsType, VesselState> vesselStates = new Dictionary<CharacterConstants.StatsType, VesselState>(new CharacterConstants.StatsTypeComparer());
            foreach (CharacterConstants.StatsType stat in _essenceService.SelectedEssenceUUIDs.Keys)
            {
                vesselStates.Add(stat, VesselState.VesselFull);
            }
            long essenceOnSlot;
            if (characterStats.Essences.TryGetValue(statSelected, out equippedEssence))
            {
                // In both branches the display gets the essences with Num > 0.
                essenceDisplayView.Init(characterStats, _essenceService.PlayerEssences.FindAll(x => x.Num > 0), vesselStates);
            }
            else
            {
                essenceOnSlot = 0;
                _essenceService.SelectedEssenceUUIDs.TryGetValue(statSelected, out essenceOnSlot);
                essenceItemDataList = _essenceService.PlayerEssences.FindAll(x => x.Num > 0);
                essenceDisplayView.Init(characterStats, essenceItemDataList, vesselStates);
            }
            
            // Accept is enabled only while at least one slot, on any tab, has a pending selection.
            int numOfSelectedEssences = _essenceService.SelectedEssenceUUIDs.Values.Count;
            if(acceptButton != null)
                acceptButton.interactable = numOfSelectedEssences > 0;
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // Throws if called before Initialize, because the list is created in CreateDataList.
            return essenceItemDataList.Count;
        }

        public void Clear()
        {
            if (essenceItemDataList != null)
            {
                // Emptying the list before ReloadData makes the scroller show zero cells.
                // ClearRecycled then drops the pooled cell views.
                essenceItemDataList.Clear();
                myScroller.ReloadData();
                myScroller.ClearRecycled();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                // Cells are the same size along the scroll axis: height when vertical, width
                // otherwise.
                return cellSize.y;
            }
            else
            {
                return cellSize.x;
            }
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The scroller recycles views of essencePrefab, so injection and Init run again for
            // each reuse.
            EnhancedScrollerCellView essenceCellView = scroller.GetCellView(essencePrefab);
            essenceCellView.gameObject.Inject();
            EssenceCellController essenceController = (EssenceCellController)essenceCellView;
            IGamerSoul essenceItem = essenceItemDataList[dataIndex];

            long essenceOnSlot = 0;
            bool isSelected = false;
            // && binds tighter than ||. A cell counts as selected if it is the pending choice for
            // this slot or the essence already equipped there.
            if (_essenceService.SelectedEssenceUUIDs.TryGetValue(statSelected, out essenceOnSlot)
                && essenceOnSlot == essenceItem.Id
                || characterStats.Essences.ContainsKey(statSelected) && characterStats.Essences[statSelected].Id == essenceItem.Id)
            {
                isSelected = true;
                // Remembered so that OnEssenceCellClicked can unselect this cell when another one
                // is picked.
                lastSelectedEssence = essenceController;
            }

            if (equippedEssence == null)
            {
                essenceController.Init(essenceItem, isSelected, OnEssenceCellClicked);
            }
            else
            {   // already activated, doesn't need to listen for click because it can't unselect and select
                essenceController.Init(essenceItem, isSelected, null);
            }
            return essenceCellView;
        }

        public void OnEssenceCellClicked(long essenceUUID, EssenceCellController essenceController)
        {
            long essenceId = 0;
            AudioTrigger sfx = AudioTrigger.NONE;

            // A pending choice for this slot is always removed first and the vessel goes back to
            // VesselReady.
            if (_essenceService.SelectedEssenceUUIDs.TryGetValue(statSelected, out essenceId))
            {   // slot was already occupied, unselect
                _essenceService.UnSelectEssence(statSelected, essenceId);
                essenceController.UnSelect();
                essenceDisplayView.ChangeVesselState(statSelected, VesselState.VesselReady);
            }

            // For example, with pending id 5: clicking 5 only unselects it and plays the unequip
            // sound, while clicking 7 unselects 5 and then selects 7. With nothing pending,
            // essenceId stays 0, so any non-zero id is selected.
            if (essenceId != essenceUUID)
            {
                _essenceService.SelectEssence(statSelected, essenceUUID);
                // The previously highlighted cell may belong to another essence, so it is
                // unselected explicitly.
                if (lastSelectedEssence != null)
                {
                    lastSelectedEssence.UnSelect();
                }

                essenceController.Select();
                essenceDisplayView.ChangeVesselState(statSelected, VesselState.VesselFull);

                lastSelectedEssence = essenceController;
                sfx = AudioTrigger.Rune_equipped;
            }
            else
            {
                sfx = AudioTrigger.Rune_unequipped;
            }

            // Refreshes the vessel states and the Accept button from the updated selections.
            UpdateEssenceDisplayView();

            if(sfx != AudioTrigger.NONE)
                sfx.PlaySfx();
        }

        public void Accept()
        {
            // Ignores presses while a confirmation or insert request is open.
            if (transactionInProgress)
            {
                return;
            }

            // Counts pending selections over all slots. The count is shown in the confirmation
            // message.
            int numOfSelectedEssences = _essenceService.SelectedEssenceUUIDs.Values.Count;

            // The buttons stay disabled until the insert succeeds, fails, or the popup is
            // declined.
            transactionInProgress = true;
            if (buttonCanvasGroup != null)
            {
                buttonCanvasGroup.interactable = !transactionInProgress;
            }

            PopupRequestModel requestModel = _popupRequestService.GetYesNoPopup(
                "StandardPopup", 
                _localizationService.GetStringForKey("loc_essence_confirm_popup_title"),
                _localizationService.GetStringForKey("loc_essence_confirm_popup_message", numOfSelectedEssences),
                () => {
                    // Inserts the pending essences for this character. Success starts the cut-in
                    // chain and failure re-enables the buttons.
                    _essenceService.InsertEssence<EssenceEquipResponse>(
                        characterStats.Id, 
                        ShowVesselActivationCutin,
                        OnInsertEssencesFailure);
                },
                () => {
                    // Declining only re-enables the buttons, so the pending selections are kept.
                    transactionInProgress = false;
                    if (buttonCanvasGroup != null)
                    {
                        buttonCanvasGroup.interactable = !transactionInProgress;
                    }
                },
                MessageType.Confirmation,
                "loc_generic_accept",
                "loc_generic_cancel");
            _popupService.Push(requestModel, LoadingType.TimeBasedSpinnerOverlay);
        }

        private void OnInsertEssencesFailure(IErrors error)
        {
            transactionInProgress = false;
            if (buttonCanvasGroup != null)
            {
                buttonCanvasGroup.interactable = !transactionInProgress;
            }
            // The error is passed on with no follow-up action.
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
        }

        private void ShowVesselActivationCutin(EssenceEquipResponse response)
        {
            PopupRequestModel popupRequestModel = null;

            // Reloads the stats so that Essences includes the newly inserted ones before the slots
            // are counted.
            characterStats = _cardService.GetCharacterProfileStatsById(characterStats.Id);
            // The used slots are copied now, because OnInsertEssencesSuccess clears the selections
            // later.
            List<CharacterConstants.StatsType> essencesUsed = new List<CharacterConstants.StatsType>(_essenceService.SelectedEssenceUUIDs.Keys);
            // When all six slots are filled, the full-vessel cut-in is shown before the success
            // handling. Otherwise the success handling follows the first cut-in directly.
            if (characterStats.Essences.Keys.Count == 6)
            {
                popupRequestModel = _popupRequestService.GetCardVesselActivationPopup(
                    "CardVesselActivationCutInPopup", 
                    characterStats.Id, 
                    essencesUsed, 
                    ShowFullVesselActivationCutin);
            }
            else
            {
                popupRequestModel = _popupRequestService.GetCardVesselActivationPopup(
                    "CardVesselActivationCutInPopup", 
                    characterStats.Id, 
                    essencesUsed, 
                    OnInsertEssencesSuccess);
            }
            _popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay);
        }

        private void ShowFullVesselActivationCutin()
        {
            PopupRequestModel popupRequestModel = _popupRequestService.GetFullVesselActivationPopup(
                "FullVesselActivationCutInPopup", 
                characterStats.Id, 
                OnInsertEssencesSuccess);

            _popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay);
        }

        private void OnInsertEssencesSuccess()
        {
            // Runs the caller's callback, slides the views back to 0 with all tabs hidden, and
            // clears pending selections.
            if (OnEssencesAdded != null)
            {
                OnEssencesAdded();
            }
                
            viewsController.MoveToPercentage(0.0f, viewsController.HideAllTabs);
            _essenceService.ClearSelectedUUIDs();

            transactionInProgress = false;
            if (buttonCanvasGroup != null)
            {
                buttonCanvasGroup.interactable = !transactionInProgress;
            }
        }

        public void Cancel()
        {
            // Cancel is ignored while a transaction is open.
            if (transactionInProgress)
            {
                return;
            }

            viewsController.MoveToPercentage(0.0f, viewsController.HideAllTabs);
            // Reloads the player's essences with the same call that InitializeService makes.
            _essenceService.InitializePlayerEssences();

            transactionInProgress = false;
        }

        public void OnTabClicked(int tabIndex)
        {
            // A click on the tab already shown does nothing.
            if (tabIndex + 1 == (int)statSelected)
            {
                return;
            }
            // Re-runs Initialize for the new slot. This rebuilds the list, refreshes the scroller
            // and re-inits the tabs, while pending selections stay in the service.
            Initialize(characterStats, OnEssencesAdded, (CharacterConstants.StatsType)(tabIndex + 1));
        }

        public void ShowPopup()
        {
            // Requirements pass to the popup as ints, with -1 unchanged where a requirement is
            // absent.
            int affinityId = (int)characterStats.SoulFusion.GetAffinityRequirement(statSelected);
            int cardClassId = (int)characterStats.SoulFusion.GetClassRequirement(statSelected);
            int rarity = (int)characterStats.SoulFusion.GetRarityRequirement(statSelected);

            var popupRequestModel = _popupRequestService.GetVesselInfoPopup(
                "VesselInfoPopup",
                affinityId,
                cardClassId,
                rarity);

            _popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay);
        }
    }
}
