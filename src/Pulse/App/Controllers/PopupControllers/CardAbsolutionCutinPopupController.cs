/*
 * Opens the card absolution cut-in popup. When request data is present, it sets up the view with
 * the requested character, tells the requester that loading is complete and plays the card evolve
 * sound. With no request data nothing happens.
 */
using BridaFen.MVP.Popups.Base;

using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Popups.CardAbsolution;
using BridaFen.Pulse.Presentation.Views.CardAbsolution;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;



namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class CardAbsolutionCutinPopupController : BasePopupController<CardAbsolutionRequestData> {
        [SerializeField]
        private CardAbsolutionPopupView cardRevealPopupView;
     
        public override void Initialize() {
            if (_modelData != null) {
                // The character is cast with as, so one that is not an ICharacterProfileStats
                // reaches the view as null.
                cardRevealPopupView.Setup(_modelData.Character as ICharacterProfileStats);

                if (_modelData.OnLoadComplete != null) {
                    _modelData.OnLoadComplete.Invoke();
                }
                AudioTrigger.Card_evolve.PlaySfx();
            }
        }

    
       
    }
}
