/*
 * Persists the forced language in PlayerPrefs under kForcedLanguage as the enum's int value.
 */
using UnityEngine;

namespace BridaFen.BridaFenLocalization
{
    public class BridaFenLocalizationLanguageStorageRepository : IBridaFenLocalizationLanguageStorageRepository
    {
        public BridaFenLocalizationLanguageStorageRepository() { }

        public BridaFenLocalizationDefinition.Language ForcedLanguage
        {
            get
            {
                // With no stored entry the default 0 maps to None, so no language is forced.
                return (BridaFenLocalizationDefinition.Language)PlayerPrefs.GetInt(BridaFenLocalizationDefinition.kForcedLanguage, (int)BridaFenLocalizationDefinition.Language.None);
            }

            set
            {
                PlayerPrefs.SetInt(BridaFenLocalizationDefinition.kForcedLanguage, (int)value);
            }
        }
    }
}
