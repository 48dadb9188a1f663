/*
 * Pvp emotion record with settable id, name and name key, plus a get-only AssetBundleLoadInfo
 * describing how its asset is loaded.
 */
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IPvpEmotion : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }

        AssetBundleLoadInfo AssetBundleLoadInfo { get; }
    }
}
