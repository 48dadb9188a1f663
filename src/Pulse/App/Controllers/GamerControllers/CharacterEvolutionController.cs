/*
 * Drives the evolve, rebirth and train buttons on a character's detail screen. Initialize picks
 * which buttons show from the character's level, evolution target and class, and toggles the
 * max-fused effect; OnEnable and OnDisable keep that effect in step with visibility. Evolve and
 * rebirth each go through a yes/no confirmation, a service request, a cut-in popup and an essence
 * reward popup. After that, onEvolutionClicked receives fresh stats for the evolved or reloaded
 * character. The waitForRequest flag makes further presses no-ops while a flow is open, and it is
 * cleared on a cancel, an error, a conflict or when the reward popup is shown.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class CharacterEvolutionController : MonoBehaviour
    {
        [Inject] private ICharacterService _characterService;
        [Inject] private IGamerService _gamerService;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private Services.IPopupService _popupService;
        [Inject] private ILocalizationService _localizationService;
        [Inject] private IErrorController _errorController;
        
        [SerializeField] private Button evolveButton;
        [SerializeField] private Button rebirthButton;
        [SerializeField] private Button trainButton;
        
        [SerializeField] private Animator evovableAnimator;
        [SerializeField] private GameObject buttonEvovableVFXAnimSprites;
        [SerializeField] private GameObject fusionEvovableVFXAnimSprites;
        
        [SerializeField] private Image evolveBtnSaturation;

        /// <summary>
        /// Character the buttons act on. It is set by Initialize, which must run before any button
        /// handler, since they all read it.
        /// </summary>
        ICharacterProfileStats characterStats;
        /// <summary>
        /// Set true by a button press and cleared when the flow it started ends; while true, evolve
        /// and rebirth presses return at once.
        /// </summary>
        bool waitForRequest;
        /// <summary>
        /// Receives the stats to show next once an evolution or rebirth finishes.
        /// </summary>
        Action<ICharacterProfileStats> onEvolutionClicked;
        
        public void Initialize(ICharacterProfileStats characterStats, Action<ICharacterProfileStats> onEvolutionClicked)
        {
            this.characterStats = characterStats;
            this.onEvolutionClicked = onEvolutionClicked;
            
            // At max level with a class other than None, EvolvesInto decides the button: non-zero
            // shows evolve and zero shows rebirth. Below max level only train shows, and at max
            // level with class None no button shows.
            var showEvolveButton = characterStats.IsMaxLevel && characterStats.EvolvesInto != 0 && characterStats.CardClassEnum != CharacterConstants.CardClass.None;
            var showRebirthButton = characterStats.IsMaxLevel && characterStats.EvolvesInto == 0 && characterStats.CardClassEnum != CharacterConstants.CardClass.None;
            var showTrainButton = !characterStats.IsMaxLevel;
			
            evolveButton.gameObject.SetActive(showEvolveButton);
            rebirthButton.gameObject.SetActive(showRebirthButton);
            trainButton.gameObject.SetActive(showTrainButton);

            // The saturation overlay is on while IsEvolvable is false. The button itself stays
            // interactable, so EvolveButtonClicked can show the not-ready popup.
            evolveBtnSaturation.enabled = !characterStats.IsEvolvable;
            // Rebirth can be visible yet not pressable when CanBeReborn is false.
            rebirthButton.interactable = characterStats.CanBeReborn;
			
            if (characterStats.IsMaxFused)
                EnableEvoVFX();
            else
                DisableEvoVFX();
        }

        void OnDisable()
        {
            DisableEvoVFX();
        }

        void OnEnable()
        {
            // Turns the effect back on after OnDisable switched it off. characterStats is null
            // until the first Initialize.
            if (characterStats != null && characterStats.IsMaxFused)
                EnableEvoVFX();
        }

        public void EvolveButtonClicked()
        {
            // Ignores the press while an earlier evolve or rebirth flow is still open.
            if (waitForRequest)
                return;

            waitForRequest = true;
            
            if (characterStats.IsEvolvable)
            {
                // With class None no popup is shown, so the flag is cleared at once.
                if (characterStats.CardClassEnum != CharacterConstants.CardClass.None)
                {
                    RequestPopup(Evolve, "loc_evolve_confirm_popup_title", "loc_evolve_confirm_popup_message");
                }
                else
                {
                    waitForRequest = false;
                }
            }
            else
            {
                string title = _localizationService.GetStringForKey("loc_evolve_not_ready_popup_title");
                string message = _localizationService.GetStringForKey("loc_evolve_not_ready_popup_message");
                
                // The flag is cleared only when this popup closes, so presses are ignored while it
                // is up.
                var errorPopupRequest = _popupRequestService
                    .GetSimpleOKPopup("StandardPopup", title, message, onClose: () =>
                {
                    waitForRequest = false;
                });
                
                _popupService.Push(errorPopupRequest, LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
            }
        }

        public void Evolve()
        {
            var gamerDecks = _gamerService.GetCurrentGamerDecks();

            // Starts true and turns false when any deck already holds both this character and its
            // evolution target. The evolve request is sent only if it stays true; otherwise a
            // conflict popup is shown.
            var hasConflictCharacters = true;
                
            // A null deck array skips the check, so the evolve request goes ahead.
            if (gamerDecks != null)
                for (int i = 0; i < gamerDecks.Length; i++)
                {
                    if (gamerDecks[i].HasCharacter(characterStats.Id) && gamerDecks[i].HasCharacter(characterStats.EvolvesInto))
                    {
                        hasConflictCharacters = false;
                        break;
                    }
                }

            if (hasConflictCharacters)
                _characterService.EvolveCard<CharacterEvolveResponse>(characterStats, OnEvolveSuccess, OnError);
            else
            {
                waitForRequest = false;
                
                var errorPopupRequest = _popupRequestService
                    .GetSimpleOKErrorPopup("StandardPopup", 
                        _localizationService.GetStringForKey("loc_evolution_conflict_title"), 
                        _localizationService.GetStringForKey("loc_evolution_conflict_message")
                        );
                
                _popupService.Push(errorPopupRequest, loadingType:Pulse.App.LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
            }
        }

        void OnEvolveSuccess(CharacterEvolveResponse response)
        {
            // Both ids are copied into locals so the popup callbacks use this evolution's values
            // even if characterStats is later replaced by Initialize.
            var soulId = response.SoulIdGranted;
            var nextId = characterStats.EvolvesInto;
            
            // The cut-in gets two callbacks. One shows the essence reward and, when that closes,
            // PostEvolveCallback. The other is LoadNextCharacter.
            var evolutionCutin = _popupRequestService
                .GetCardEvolutionPopup("CardEvolutionCutinPopup", characterStats.Id, characterStats.EvolvesInto, () =>
                    {
                        ShowEssenceObtained(soulId, () => PostEvolveCallback(nextId));
                    }, LoadNextCharacter);
            
            _popupService.Push(evolutionCutin, LoadingModule.LoadingType.None);
        }

        public void LoadNextCharacter()
        {
            var nextId = characterStats.EvolvesInto;
            ICharacterProfileStats nextStats = null;

            // If the evolved card is not owned yet, the original character's stats are fetched and
            // shown instead.
            if (_gamerService.GamerHasCharacter(nextId))
            {
                nextStats = _characterService.GetCharacterProfileStatsById(nextId);
            }
            else
            {
                nextStats = _characterService.GetCharacterProfileStatsById(characterStats.Id);
            }
            
            if (nextStats != null && onEvolutionClicked != null)
                onEvolutionClicked(nextStats);
        }

        public void PostEvolveCallback(long nextId)
        {
            // Shows an informational popup only when the evolved card is not yet in the gamer's
            // collection.
            if (!_gamerService.GamerHasCharacter(nextId))
            {
                var model = _popupRequestService
                    .GetSimpleOKPopup("StandardPopup",
                        _localizationService.GetStringForKey("loc_evolution_card_to_inbox_title"),
                        _localizationService.GetStringForKey("loc_evolution_card_to_inbox_message"));
                
                _popupService.Push(model, LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
            }
        }

        public void ReloadCharacter()
        {
            // Fetches this character's stats again by id after a rebirth, so the screen shows its
            // updated state.
            var characterId = characterStats.Id;
            var nextStats = _characterService.GetCharacterProfileStatsById(characterId);
            
            if (nextStats != null && onEvolutionClicked != null)
                onEvolutionClicked(nextStats);
        }

        public void RebirthButtonClicked()
        {
            if (waitForRequest)
                return;

            waitForRequest = true;
            
            // A character with class None gets no confirmation popup.
            if (characterStats.CardClassEnum != CharacterConstants.CardClass.None)
            {
                RequestPopup(Rebirth, "loc_rebirth_confirm_popup_title", "loc_rebirth_confirm_popup_message");
            }
        }

        public void Rebirth()
        {
            // Runs as the accept action of the rebirth confirmation popup; results arrive in
            // OnRebirthSuccess or OnError.
            _characterService.RebirthCard<CharacterAbsolveResponse>(characterStats, OnRebirthSuccess, OnError);
        }

        public void OnRebirthSuccess(CharacterAbsolveResponse response)
        {
            var characterId = characterStats.Id;
            var soulId = response.SoulId;
            
            var rebirthCutin = _popupRequestService
                .GetCardAbsolutionPopup("CardAbsolutionCutinPopup", characterId, () => ShowEssenceObtained(soulId, ReloadCharacter));
            
            _popupService.Push(rebirthCutin, LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
        }

        public void ShowEssenceObtained(long soulId, Action onRewardControllerClosed)
        {
            // The flag is cleared as soon as the reward is shown, not when its popup closes, so
            // the buttons respond again.
            waitForRequest = false;
            
            // A single reward entry for the granted soul id with quantity 1.
            var soulResult = new RewardResult() {
                ProductType = 2,
                ProductId = soulId,
                Quantity = 1
            };

            var rewardResults = new IRewardResult[]
            {
                soulResult
            };
            
            var essenceObtained = _popupRequestService
                .GetRewardCutinPopup("RewardCutinPopup", rewardResults, onClose: onRewardControllerClosed);
            
            _popupService.Push(essenceObtained, LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
        }

        public void OnError(IErrors error)
        {
            // Clearing the flag before processing the error lets the user retry the same action.
            waitForRequest = false;
            
            _errorController.ProcessError(error, forcedAction: ErrorConstants.ErrorAction.NONE);
        }

        public void RequestPopup(Action onClose, string titleLk, string messageLk)
        {
            var title = _localizationService.GetStringForKey(titleLk);
            var message = _localizationService.GetStringForKey(messageLk);

            // Accepting runs onClose, which is Evolve or Rebirth at the call sites here.
            // Cancelling only clears the flag and ends the flow.
            var rebirthPopupRequest = _popupRequestService.GetYesNoPopup("StandardPopup", title, message, onClose, () => waitForRequest = false,
                MessageType.Information, "loc_generic_accept", "loc_generic_cancel");
            _popupService.Push(rebirthPopupRequest, loadingType:Pulse.App.LoadingModule.LoadingType.TimeBasedSpinnerOverlay);
        }

        private void EnableEvoVFX()
        {
            buttonEvovableVFXAnimSprites.SetActive(true);
            evovableAnimator.enabled = true;
            fusionEvovableVFXAnimSprites.SetActive(true);
        }
        
        private void DisableEvoVFX()
        {
            evovableAnimator.enabled = false;
            buttonEvovableVFXAnimSprites.SetActive(false);
            fusionEvovableVFXAnimSprites.SetActive(false);
        }
    }
}
