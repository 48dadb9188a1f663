/*
 * Chat channel record with settable id, name, name key and PubnubChannelName, plus a get-only
 * localized name.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IPulseChatChannel : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string PubnubChannelName { get; set; }

        string LocalizedName { get; }
    }
}
