/*
 * Decides whether the fusion-train button shows for a character and opens the fusion-train popup
 * with the stored accept callback. Initialize scans the character master data for an entry of the
 * same rarity with class None. It hides the button only when that entry is this character itself.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class CharacterFusionTrainController : MonoBehaviour
    {
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private Services.IPopupService _popupService;
        [Inject] private IDataModelService _dataModelService;
        
        [SerializeField] private GameObject trainButton;

        private ICharacterProfileStats character;
        
        /// <summary>
        /// Default no-op callback; Initialize replaces it with the caller's callback, which may be
        /// null.
        /// </summary>
        Action<int> onAccept = (value) => {};
        
        public void Initialize(ICharacterProfileStats character, Action<int> onAccept)
        {
            this.character = character;
            this.onAccept = onAccept;
            
            ICharacter unevolvedCharacter = null;
            
            var dictionary = _dataModelService.GetDictionaryMasterDataModel<ICharacter>();
            
            if (dictionary != null)
            {
                // The loop does not stop at the first match: if several entries share that rarity
                // and class None, the last one iterated is kept.
                foreach (var masterData in dictionary.Values)
                {
                    if (masterData.Rarity == character.Rarity
                        && masterData.CardClassEnum == CharacterConstants.CardClass.None)
                    {
                        unevolvedCharacter = masterData;
                    }
                }
            }

            // Shown when no such entry exists or when it is a different character. For example, if
            // id 10 is the class-None entry for its rarity, character 10 gets no button.
            trainButton.SetActive(unevolvedCharacter == null || unevolvedCharacter.Id != character.Id);
        }

        public void ShowPopup()
        {
            var skillTrainRequestModel = _popupRequestService.GetFusionTrainPopup("SkillTrainPopup", character, onAccept);
            _popupService.Push(skillTrainRequestModel, LoadingType.TimeBasedSpinnerOverlay);
        }
    }
}
