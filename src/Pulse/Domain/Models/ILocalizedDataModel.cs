/*
 * Lets callers hand a model an ILocalizationService; many model interfaces in this namespace
 * extend it.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ILocalizedDataModel
    {
        void SetLocalizationService(ILocalizationService localizationService);
    }
}
