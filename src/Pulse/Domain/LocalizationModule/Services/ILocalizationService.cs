/*
 * Localization entry point: an Initialize step, keyed lookup with format arguments, language
 * switching that can mark a forced language, the list of available languages, and a change
 * callback.
 */
using BridaFen.BridaFenLocalization;
using System;

namespace BridaFen.Pulse.Domain.LocalizationModule.Services {
    public interface ILocalizationService {
        /// <summary>
        /// Plain Action property, so assigning it replaces any existing handler rather than adding
        /// one.
        /// </summary>
        Action OnLanguageUpdated { get; set; }

        BridaFenLocalizationDefinition.Language ForcedLanguage { get; }

        void Initialize();

        string GetStringForKey(string localizationKey, params object[] args);

        void SetLanguage(BridaFenLocalizationDefinition.Language language, bool setForced = false);

        BridaFenLocalizationDefinition.Language[] GetAvailableLanguages();
    }
}
