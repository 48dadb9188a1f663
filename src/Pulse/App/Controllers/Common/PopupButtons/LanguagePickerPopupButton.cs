/*
 * Opens LanguagePickerPopup showing the current language and the list of available ones.
 */
using BridaFen.BridaFenLocalization;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class LanguagePickerPopupButton : BasePopupButton
    {
        [Inject]
        private ILocalizationService _localization;

        protected override string popupName
        {
            get
            {
                return "LanguagePickerPopup";
            }
        }

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                BridaFenLocalizationDefinition.Language language = _localization.ForcedLanguage;
                // Language.None means no language has been forced, so the device's system language
                // is passed as current instead. For example, with nothing forced on a device set
                // to French, French is passed.
                if (language == BridaFenLocalizationDefinition.Language.None)
                {
                    language = BridaFenLocalizationUtility.GetSystemLanguage();
                }
                return _popupRequestService.GetLanguagePickerPopup(popupName, language, _localization.GetAvailableLanguages());
            }
        }
    }
}
