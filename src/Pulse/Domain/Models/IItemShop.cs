/*
 * Read-only contract for a shop entry: a shop item id, display name and highlight text keys, and
 * localized forms of both texts.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IItemShop : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long ShopItemId { get; }
        string DisplayNameLK { get; }
        string HighlightTextLK { get; }
        string LocalizedHighlightText { get; }
        string LocalizedDisplayName { get; }
    }
}
