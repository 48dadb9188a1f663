/*
 * Supplies the localization text for one language as a dictionary of key-to-text pairs.
 */
using System.Collections.Generic;

namespace BridaFen.BridaFenLocalization {
    public interface IBridaFenLocalizationHandler {
        Dictionary<string, string> GetLocalizationDataForLanguage(BridaFenLocalizationDefinition.Language language);
    }
}
