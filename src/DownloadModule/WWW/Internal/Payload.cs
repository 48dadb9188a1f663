/*
 * Presents a WWW download through the payload interfaces. Each property reads from the wrapped WWW
 * at the moment it is accessed, so the payload is usable only while that WWW has not been
 * disposed.
 */
using UnityEngine;

namespace BridaFen.DownloadModule.WWW.Internal
{
	public class Payload : IAssetBundlePayload, IAudioClipPayload, IPayload, IRawPayload, ITextPayload, ITexturePayload
	{
		private readonly global::UnityEngine.WWW _request;

		public Payload(global::UnityEngine.WWW request)
		{
			_request = request;
		}

		public byte[] Raw { get { return _request.bytes; } }

		public string Text { get { return _request.text; } }

		public Texture2D Texture { get { return _request.texture; } }

		public AudioClip AudioClip { get { return _request.audioClip; } }

		public AssetBundle AssetBundle { get { return _request.assetBundle; } }
	}
}
