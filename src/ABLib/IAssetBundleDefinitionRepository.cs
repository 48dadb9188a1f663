/*
 * Looks up bundle definitions by name. Setup gives each repository a head and a next repository,
 * so implementations can be chained.
 */
using System.Collections.Generic;
using BridaFen.DownloadModule;

namespace BridaFen.ABLib {
    public interface IAssetBundleDefinitionRepository {
        void Setup(IAssetBundleDefinitionRepository head, IAssetBundleDefinitionRepository next);

        IEnumerable<string> GetAllNames();
        AssetBundleDefinition GetDefinition(string name);
    }
}
