/*
 * Shows the card evolution cut-in: when request data is present, the view gets the previous and
 * new character, the load callback fires and the new-card sound plays; otherwise nothing happens.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.CardEvolution;
using BridaFen.Pulse.Presentation.Views.CardEvolution;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class CardEvolutionCutinPopupController : BasePopupController<CardEvolutionRequestData>
    {      
        [SerializeField] 
        private CardEvolutionPopupView cardRevealPopupView;
        
        public override void Initialize()
        {
            if (_modelData != null)
            {
                // The new character goes through an as-cast, so a value not implementing
                // ICharacterProfileStats reaches the view as null.
                cardRevealPopupView.Setup(_modelData.PreviousCharacter, _modelData.NewCharacter as ICharacterProfileStats);          
                _modelData.OnLoadComplete?.Invoke();
                
                AudioTriggerExtensions.PlaySfx(AudioTrigger.New_card);
            }
        }
    }
}
