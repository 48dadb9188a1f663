/*
 * Shows the skill-train button while a character's active skill level is below 5. It opens the
 * skill-train popup with that character and the accept callback stored by Initialize.
 */
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule;
using System;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class CharacterSkillTrainController : MonoBehaviour
    {
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private Services.IPopupService _popupService;
        
        [SerializeField] private GameObject trainButton;

        private ICharacterProfileStats character;
        
        Action<int> onAccept = (value) => {};
        
        public void Initialize(ICharacterProfileStats character, Action<int> onAccept)
        {
            this.character = character;
            this.onAccept = onAccept;
            
            // For example, level 4 shows the button, and level 5 or higher hides it.
            trainButton.SetActive(character.ActiveSkillLevel < 5);
        }

        public void ShowPopup()
        {
            var skillTrainRequestModel = _popupRequestService.GetSkillTrainPopup("SkillTrainPopup", character, onAccept);
            // Initialize must have run first, since the popup is built from the stored character.
            _popupService.Push(skillTrainRequestModel, loadingType:LoadingType.TimeBasedSpinnerOverlay);
        }
    }
}
