/*
 * Holds the key under which the forced language is stored and the set of languages the
 * localization code knows. Language values are saved as their int values, so reordering or
 * inserting members changes what numbers stored earlier mean.
 */
namespace BridaFen.BridaFenLocalization
{
    public class BridaFenLocalizationDefinition
    {
        public const string kForcedLanguage = "BridaFen/BridaFenLocalization/ForcedLanguage/";

        public const string kLanguageEnglish = "BridaFen/BridaFenLocalization/ForcedLanguage/English";
        public const string kLanguageSpanish = "BridaFen/BridaFenLocalization/ForcedLanguage/Spanish";
        public const string kLanguageFrench = "BridaFen/BridaFenLocalization/ForcedLanguage/French";
        public const string kLanguageItalian = "BridaFen/BridaFenLocalization/ForcedLanguage/Italian";
        public const string kLanguageGerman = "BridaFen/BridaFenLocalization/ForcedLanguage/German";
        public const string kLanguageRussian = "BridaFen/BridaFenLocalization/ForcedLanguage/Russian";
        public const string kLanguageNone = "BridaFen/BridaFenLocalization/ForcedLanguage/None";

        public enum Language
        {
            /// <summary>
            /// None is 0, the value read back when nothing is stored, and it marks that no language
            /// is forced.
            /// </summary>
            None,
            English,
            Spanish,
            French,
            Italian,
            German,
            Russian
        };
    }
}
