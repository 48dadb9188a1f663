/*
 * Contract for a popup record with settable title, description and their keys, plus the get-only
 * forms LocalizadTitle and LocalizadDesc.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface INotificationPopup : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Title { get; set; }
        string TitleLK { get; set; }
        string LocalizadTitle { get; }
        string Desc { get; set; }
        string DescLK { get; set; }
        string LocalizadDesc { get; }
    }
}
