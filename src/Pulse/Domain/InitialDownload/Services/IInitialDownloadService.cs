/*
 * Service-layer mirror of IInitialDownloadRepository, with the same preload signature and progress
 * and error callbacks.
 */
using BridaFen.Pulse.Domain.InitialDownload.Enums;
using BridaFen.Pulse.Domain.Models;
using System;

namespace BridaFen.Pulse.Domain.InitialDownload.Services {
    public interface IInitialDownloadService {
        void PreloadRequiredAssets(InitialDownloadType type, Action<float> onProgress, Action<IErrors> onErrors);
    }
}
