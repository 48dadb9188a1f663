/*
 * Stores localized text by key. The current language can be set alone or together with a data
 * refresh, and lookups take optional format arguments.
 */
namespace BridaFen.BridaFenLocalization {
    public interface IBridaFenLocalizationRepository {
        void SetCurrentLanguage(BridaFenLocalizationDefinition.Language currentLanguage);
        void SetCurrentLanguageAndRefreshData(BridaFenLocalizationDefinition.Language currentLanguage);
        void RefreshData();
        string GetStringForKey(string localizationKey, params object[] args);
    }
}
