/*
 * Builds and runs the language picker. Initialize passes the request to the model, creates one
 * cell per offered language with its localized name, and starts with the current language
 * selected. Cell toggles report picks through SetLanguage, which only records the choice.
 * ApplyLanguage then sets the recorded language on the localization service, closes this popup and
 * pushes a restart-app popup whose title and description are looked up after the switch.
 */
using BridaFen.BridaFenLocalization;
using BridaFen.MVP.Common;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Common.ObjectPool.Sync;

namespace BridaFen.Pulse.Presentation.Popups.LanguagePicker
{
    public class LanguagePickerPopupController : BasePopupController<LanguagePickerPopupRequestData>
    {
        [Inject] private ILocalizationService _localization;
        [Inject] private IPopupRequestService _popupRequest;
        [Inject] private IPopupService _popups;

        [SerializeField] private LanguagePickerPopupModel _model;
        [SerializeField] private PrefabInstanceProvider _provider;
        [SerializeField] private ToggleGroup _toggleGroup;

        /// <summary>
        /// This is the language picked in the list. It starts at the current language, so applying
        /// without a change re-applies that language.
        /// </summary>
        private BridaFenLocalizationDefinition.Language _selectedLanguage;

        [SerializeField] private string _restartAppTitleLoc = "loc_restart_language_title";
        [SerializeField] private string _restartAppDescriptionLoc = "loc_restart_language_description";

        /// <summary>
        /// These keys are localized to produce the language names shown in the cells.
        /// </summary>
        [SerializeField] private string _englishLocKey = "loc_english_lang";
        [SerializeField] private string _spanishLocKey = "loc_spanish_lang";
        [SerializeField] private string _frenchLocKey = "loc_french_lang";
        [SerializeField] private string _russianLocKey = "loc_russian_lang";
        [SerializeField] private string _italianLocKey = "loc_italian_lang";
        [SerializeField] private string _germanLocKey = "loc_german_lang";

        public override void Initialize()
        {
            _model.SetModel(_modelData);

            // Every cell shares _toggleGroup, so turning one toggle on turns the others off, and
            // every cell reports through SetLanguage.
            foreach (var language in _modelData.Languages)
            {
                GameObject go = _provider.InstantiateResource();
                LanguageCellController cell = go.FindComponentBottom<LanguageCellController>();
                cell.Initialize(LocalizeLanguageName(language), language, SetLanguage);
                cell.SetToggle(_modelData.CurrentLanguage, _toggleGroup);
            }

            // This is set after the cells are created, so it holds the current language whatever
            // the toggles reported during setup.
            _selectedLanguage = _modelData.CurrentLanguage;
        }

        /// <summary>
        /// Maps a language to its name key and then localizes that key. A language with no case
        /// here leaves the key null, and null is what gets passed to GetStringForKey.
        /// </summary>
        private string LocalizeLanguageName(BridaFenLocalizationDefinition.Language language)
        {
            string localizedLanguage = null;
            switch (language)
            {
                case BridaFenLocalizationDefinition.Language.English:
                    localizedLanguage = _englishLocKey;
                    break;
                case BridaFenLocalizationDefinition.Language.French:
                    localizedLanguage = _frenchLocKey;
                    break;
                case BridaFenLocalizationDefinition.Language.German:
                    localizedLanguage = _germanLocKey;
                    break;
                case BridaFenLocalizationDefinition.Language.Italian:
                    localizedLanguage = _italianLocKey;
                    break;
                case BridaFenLocalizationDefinition.Language.Russian:
                    localizedLanguage = _russianLocKey;
                    break;
                case BridaFenLocalizationDefinition.Language.Spanish:
                    localizedLanguage = _spanishLocKey;
                    break;
            }
            return _localization.GetStringForKey(localizedLanguage);
        }

        private void SetLanguage(BridaFenLocalizationDefinition.Language language)
        {
            _selectedLanguage = language;
        }

        public void ApplyLanguage()
        {
            // Set language
            _localization.SetLanguage(_selectedLanguage, true);

            // Close
            Close();

            // Restart application popup
            _popups.Push(_popupRequest.GetRestartAppPopup(
                "RestartAppPopup",
                _localization.GetStringForKey(_restartAppTitleLoc),
                _localization.GetStringForKey(_restartAppDescriptionLoc)),
                LoadingType.BlockInput, false, false, null);
        }
    }
}
