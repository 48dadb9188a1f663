/*
 * Returns every localized text as an ILocalizeText dictionary keyed by string.
 */
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.LocalizationModule.Repositories {
    public interface IPulseLocalizationRepository {
        Dictionary<string, ILocalizeText> GetAllLocalizationTexts();
    }
}
