/*
 * Builds a localization service from a handler, using the default repository and the
 * PlayerPrefs-backed forced-language storage.
 */
namespace BridaFen.BridaFenLocalization.Sample
{
    public static class BridaFenLocalizationServiceFactory
    {
        public static BridaFenLocalizationService Create(IBridaFenLocalizationHandler localizationHandler)
        {
            IBridaFenLocalizationRepository localizationRepository = new BridaFenLocalizationRepository(localizationHandler);
            IBridaFenLocalizationLanguageStorageRepository localizationLanguageStorageRepository = new BridaFenLocalizationLanguageStorageRepository();

            // The service constructor applies any stored forced language but loads no table.
            return new BridaFenLocalizationService(localizationRepository, localizationLanguageStorageRepository);
        }
    }
}
