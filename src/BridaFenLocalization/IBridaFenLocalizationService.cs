/*
 * Localization entry point for callers. It sets the current language and can mark it as forced,
 * refreshes data, looks up strings by key, and exposes an Action callback for language updates.
 */
using System;
using BridaFen.BridaFenLocalization;

namespace BridaFen.BridaFenLocalization {
    public interface IBridaFenLocalizationService {
        Action OnLanguageUpdated { get; set; }
        BridaFenLocalizationDefinition.Language ForcedLanguage { get; set; }
        void SetCurrentLanguage(BridaFenLocalizationDefinition.Language language, bool setForced = false);
        void RefreshData();
        string GetStringForKey(string localizationKey, params object[] args);
    }
}
