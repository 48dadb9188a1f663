/*
 * Download payload that carries a Unity AudioClip object.
 */
using UnityEngine;

namespace BridaFen.DownloadModule {
    public interface IAudioClipPayload : IPayload {
        AudioClip AudioClip { get; }
    }
}
