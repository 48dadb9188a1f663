/*
 * A request for the language picker: the current language and the languages to offer. The
 * languages come in as params and are wrapped with Array.AsReadOnly, so Languages rejects changes
 * but still reflects later edits to the wrapped array. Passing a null array makes AsReadOnly
 * throw.
 */
using System;
using System.Collections.Generic;
using BridaFen.BridaFenLocalization;

namespace BridaFen.Pulse.Presentation.Popups.LanguagePicker
{
    public class LanguagePickerPopupRequestData
    {
        public LanguagePickerPopupRequestData(BridaFenLocalizationDefinition.Language currentLanguage,
            params BridaFenLocalizationDefinition.Language[] availableLanguages)
        {
            Languages = Array.AsReadOnly(availableLanguages);
            CurrentLanguage = currentLanguage;
        }

        public ICollection<BridaFenLocalizationDefinition.Language> Languages { get; private set; }
        public BridaFenLocalizationDefinition.Language CurrentLanguage { get; private set; }
    }
}
