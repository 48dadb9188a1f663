/*
 * Master-data record for a guild icon: an id and its asset-bundle load info.
 */
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.GuildModule.Models.MasterData {
    public interface IGuildIcon: IDataModel, IMasterDataModel{
        long Id { get; set; }
        AssetBundleLoadInfo AssetBundleLoadInfo  { get; }
    }
}
