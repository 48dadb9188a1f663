/*
 * Base for buttons that open a popup through the injected popup service. A click plays the
 * optional sound, builds the subclass's request at that moment, pushes it, and keeps the returned
 * response model. Subclasses wire HandlePopupClosed into their request; it raises OnPopupClosed
 * with that model and then clears it.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public delegate void PopupClosedDelegate(PopupResponseModel response);

    public abstract class BasePopupButton : BaseButtonOverride
    {
        public event PopupClosedDelegate OnPopupClosed = delegate { };

        [SerializeField]
        private bool explicitInject;
        [SerializeField]
        private bool restrictToOne;

        [Inject]
        protected IPopupRequestService _popupRequestService;
        [Inject]
        protected IPopupService _popupService;

        public AudioTrigger sfxTrigger;

        public PopupResponseModel popupResponseModel = null;

        protected abstract string popupName { get; }
        protected abstract PopupRequestModel popupRequestModel { get; }

        protected virtual LoadingType loadingType { get { return LoadingType.TimeBasedSpinnerOverlay; } }

        protected override bool CanClick
        {
            get
            {
                // Injects on demand while the service is still unset, then blocks clicks while the
                // service is busy with another request.
                if (_popupService == null)
                {
                    // if your error is this line, check to make sure your popup controller explicitinject is set properly;
                    this.gameObject.Inject();
                }

                return !_popupService.IsProcessingRequest;
            }
        }

        protected override void OnClick()
        {
            if (sfxTrigger != AudioTrigger.NONE)
                sfxTrigger.PlaySfx();

            // The request is rebuilt on every click.
            popupResponseModel = _popupService.Push(popupRequestModel, loadingType, explicitInject, restrictToOne, HandlePopupRequestFinished);
        }

        protected virtual void HandlePopupRequestFinished(PopupResponseModel response)
        {
        }

        protected virtual void HandlePopupClosed()
        {
            // Subscribers get the model before it is cleared, and the initial empty delegate lets
            // this run with no subscribers.
            OnPopupClosed(popupResponseModel);
            popupResponseModel = null;
        }
    }
}
