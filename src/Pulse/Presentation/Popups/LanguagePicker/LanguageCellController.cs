/*
 * One row in the language picker. Initialize sets its label, its language and the callback to
 * notify. SetToggle places its toggle in the shared group and turns it on only for the current
 * language. OnValueChanged reports the row's language when the toggle turns on.
 */
using System;
using BridaFen.BridaFenLocalization;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.LanguagePicker
{
    public class LanguageCellController : MonoBehaviour
    {
        [SerializeField] private Text _languageText;
        [SerializeField] private Toggle _toggle;

        private Action<BridaFenLocalizationDefinition.Language> _selectedCallback;
        private BridaFenLocalizationDefinition.Language _language;

        public void Initialize(string text, BridaFenLocalizationDefinition.Language language,
            Action<BridaFenLocalizationDefinition.Language> selectedCallback)
        {
            _languageText.text = text;
            _selectedCallback = selectedCallback;
            _language = language;
        }

        public void SetToggle(BridaFenLocalizationDefinition.Language language, ToggleGroup group)
        {
            _toggle.isOn = (language == _language);
            _toggle.group = group;
        }

        public void OnValueChanged(bool selected)
        {
            // Deselect events from the group are ignored, so only the newly chosen language is
            // reported.
            if (selected)
            {
                // Initialize must run before the toggle fires, otherwise _selectedCallback is null
                // here.
                _selectedCallback(_language);
            }
        }
    }
}
