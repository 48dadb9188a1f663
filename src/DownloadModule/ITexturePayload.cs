/*
 * Download payload that carries a Unity Texture2D object.
 */
using UnityEngine;

namespace BridaFen.DownloadModule {
    public interface ITexturePayload : IPayload {
        Texture2D Texture { get; }
    }
}
