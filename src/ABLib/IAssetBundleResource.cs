/*
 * Describes one asset bundle being fetched and loaded: its definition, its dependent resources,
 * its download request, and either the loaded AssetBundle or an Error. Callers can follow the
 * Completed and ProgressChanged events or poll IsCompleted and Progress. Load priority and
 * download salience are raised or lowered together in one call.
 */
using System;
using System.Collections.Generic;
using BridaFen.CacheModule;
using BridaFen.DownloadModule;
using UnityEngine;

namespace BridaFen.ABLib {
    public interface IAssetBundleResource {
        event Action<Exception, IAssetBundleResource> Completed;
        event Action<IAssetBundleResource, float> ProgressChanged;

        string Name { get; }
        AssetBundleDefinition Definition { get; }
        IEnumerable<IAssetBundleResource> Dependencies { get; }
        IDownloadRequest Request { get; }
        AssetBundle AssetBundle { get; }
        Exception Error { get; }
        bool IsCompleted { get; }
        float Progress { get; }

        void IncreasePriority(int loadPriority, uint downloadSalience);
        void DecreasePriority(int loadPriority, uint downloadSalience);
    }
}
