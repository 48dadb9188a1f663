/*
 * Opens GridSelectionPopup with the scroller, initial selected index and accept callback set on
 * this button, translating the title and button labels through localization keys.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using System;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class GridSelectionPopupButton : BasePopupButton
    {
        protected override string popupName
        {
            get
            {
                return "GridSelectionPopup";
            }
        }

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                // Keys are looked up at click time, so a language change takes effect on the next
                // open. The cancel label is passed before the accept label.
                return _popupRequestService.GetGridSelectionPopup(popupName, _localizationService.GetStringForKey(titleLocKey), 
                    _localizationService.GetStringForKey(noButtonLocKey), _localizationService.GetStringForKey(yesButtonLocKey), 
                    scrollerPropSetter, scrollerDelegate, onAcceptCallback, HandlePopupClosed, selectedIdx);
            }
        }

        public string titleLocKey;
        /// <summary>
        /// Generic cancel and accept labels are the defaults, while titleLocKey has no default.
        /// </summary>
        public string noButtonLocKey = "loc_generic_cancel";
        public string yesButtonLocKey = "loc_generic_accept";

        public EnhancedScrollerDynamicPropertySetter scrollerPropSetter;
        public GridSelectionController scrollerDelegate;

        public Action<int> onAcceptCallback;

        public int selectedIdx;

        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private ILoadingService _loadingService;
    }
}
