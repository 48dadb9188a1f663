/*
 * Settable localized text row keyed by a string Id, unlike the long Ids elsewhere, with one string
 * column each for En, Es, Fr, It, De and Ru.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ILocalizeText : IDataModel, IMasterDataModel
    {
        string Id { get; set; }
        string En { get; set; }
        string Es { get; set; }
        string Fr { get; set; }
        string It { get; set; }
        string De { get; set; }
        string Ru { get; set; }
    }
}
