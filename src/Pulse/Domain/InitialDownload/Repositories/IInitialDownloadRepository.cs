/*
 * Preloads assets for a download mode, reporting progress as a float through one callback and
 * failures as IErrors through another.
 */
using BridaFen.Pulse.Domain.InitialDownload.Enums;
using BridaFen.Pulse.Domain.Models;
using System;

namespace BridaFen.Pulse.Domain.InitialDownload.Repositories {
    public interface IInitialDownloadRepository {
        void PreloadRequiredAssets(InitialDownloadType type, Action<float> onProgress, Action<IErrors> onErrors);
    }
}
