/*
 * Holds a forced language setting that can be both read and written.
 */
namespace BridaFen.BridaFenLocalization {
    public interface IBridaFenLocalizationLanguageStorageRepository {
        BridaFenLocalizationDefinition.Language ForcedLanguage { get; set; }
    }
}
