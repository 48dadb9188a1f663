using BridaFen.Pulse.Domain.LocalizationModule.Services;

namespace BridaFen.Pulse.Domain.Models
{
    /// <summary>
    /// Base class for master data model entities having a localized field
    /// </summary>
    public class LocalizedDataModel : MasterDataModel, ILocalizedDataModel
    {
        /// <summary>
        /// Null until SetLocalizationService is called, so localized members are not usable before
        /// that.
        /// </summary>
        protected ILocalizationService localizationService;

        public LocalizedDataModel()
        {
        }

        /// <summary>
        /// Must be called before any member that reads a localized field.
        /// </summary>
        public void SetLocalizationService(ILocalizationService localizationService)
        {
            this.localizationService = localizationService;
        }
    }
}
