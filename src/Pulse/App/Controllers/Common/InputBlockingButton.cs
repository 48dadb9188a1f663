/*
 * A button that blocks further clicks and starts a spinner-overlay loading screen when clicked.
 * The block lasts until a subclass calls EnableInput, which stops the loading and clears the
 * pressed flag. HideLoading stops the overlay but leaves clicks blocked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class InputBlockingButton : BaseButtonOverride
    {
        [Inject]
        private ILoadingService _loadingService;

        private bool pressed = false;
        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        protected override bool CanClick
        {
            get
            {
                return !pressed;
            }
        }

        protected override void OnClick()
        {
            pressed = true;
            _loadingService.StartLoading(loadingType);
        }

        protected virtual void EnableInput()
        {
            _loadingService.StopLoading(loadingType);
            pressed = false;
        }

        protected virtual void HideLoading(LoadingType loadingType)
        {
            _loadingService.StopLoading(this.loadingType);
        }
    }
}
