// Stand-in for the Unity engine: WWW and asset bundles; downloads are real HTTP (or file reads) finishing on the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	internal sealed class WebFetch
	{
		static readonly HttpClient client = new HttpClient();

		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		public readonly string Url;
		public bool Done;
		public byte[] Data;
		public long Received;
		public long Expected = -1;
		public long Status;
		public string Error;
		public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public Action Finished;

		public WebFetch(string url)
		{
			Url = url;
		}

		public void Start()
		{
			EngineLoop.BeginWork();
			Task.Run(Run);
		}

		public void Abort()
		{
			cancel.Cancel();
		}

		async Task Run()
		{
			byte[] data = null;
			string error = null;
			try
			{
				if (Url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || Url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					using (HttpResponseMessage response = await client.GetAsync(Url, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
					{
						Status = (long)response.StatusCode;
						foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers.Concat(response.Content.Headers))
						{
							Headers[header.Key] = string.Join(", ", header.Value);
						}
						Expected = response.Content.Headers.ContentLength ?? -1;
						using (Stream stream = await response.Content.ReadAsStreamAsync(cancel.Token))
						using (MemoryStream buffer = new MemoryStream())
						{
							byte[] chunk = new byte[81920];
							int read;
							while ((read = await stream.ReadAsync(chunk, 0, chunk.Length, cancel.Token)) > 0)
							{
								buffer.Write(chunk, 0, read);
								Interlocked.Add(ref Received, read);
							}
							data = buffer.ToArray();
						}
						if (Status >= 400)
						{
							error = Status + " " + response.ReasonPhrase;
						}
					}
				}
				else
				{
					string path = Url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(Url).LocalPath : Url;
					data = File.ReadAllBytes(path);
					Received = data.Length;
					Status = 200;
				}
			}
			catch (OperationCanceledException)
			{
				error = "Request aborted";
			}
			catch (Exception e)
			{
				error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + Url : e.Message;
			}
			EngineLoop.PostWorkDone(() =>
			{
				Data = data ?? new byte[0];
				Error = error;
				Done = true;
				Finished?.Invoke();
			});
		}

		public float Progress
		{
			get
			{
				if (Done)
				{
					return 1f;
				}
				return Expected > 0 ? Math.Min(0.99f, (float)Interlocked.Read(ref Received) / Expected) : 0f;
			}
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		readonly WebFetch fetch;

		public WWW(string url)
		{
			this.url = url;
			fetch = new WebFetch(url);
			fetch.Start();
		}

		/// <summary>
		/// Version, crc and hash are ignored and nothing is cached, so every call downloads again,
		/// unlike Unity.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
		{
			return new WWW(url);
		}

		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash)
		{
			return new WWW(url);
		}

		public string url { get; }

		public override bool keepWaiting
		{
			get { return !fetch.Done; }
		}

		public bool isDone
		{
			get { return fetch.Done; }
		}

		public string error
		{
			get { return fetch.Done ? fetch.Error : null; }
		}

		public float progress
		{
			get { return fetch.Progress; }
		}

		public int bytesDownloaded
		{
			get { return (int)Interlocked.Read(ref fetch.Received); }
		}

		public Dictionary<string, string> responseHeaders
		{
			get { return fetch.Done ? fetch.Headers : new Dictionary<string, string>(); }
		}

		public byte[] bytes
		{
			get { return fetch.Done ? fetch.Data : new byte[0]; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}

		/// <summary>
		/// Returns an empty clip named after the URL and never reads the downloaded bytes, unlike
		/// Unity, which builds the clip from the data.
		/// </summary>
		public AudioClip audioClip
		{
			get { return new AudioClip { name = Path.GetFileNameWithoutExtension(url) }; }
		}

		public AssetBundle assetBundle
		{
			get { return AssetBundle.LoadFromMemory(bytes); }
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s).Replace("%20", "+");
		}

		public static string UnEscapeURL(string s)
		{
			return Uri.UnescapeDataString(s.Replace("+", " "));
		}

		public void Dispose()
		{
			if (!fetch.Done)
			{
				fetch.Abort();
			}
		}
	}

	public struct Hash128 : IEquatable<Hash128>
	{
		readonly uint u0;
		readonly uint u1;
		readonly uint u2;
		readonly uint u3;

		public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
		{
			u0 = u32_0;
			u1 = u32_1;
			u2 = u32_2;
			u3 = u32_3;
		}

		public bool Equals(Hash128 other)
		{
			return u0 == other.u0 && u1 == other.u1 && u2 == other.u2 && u3 == other.u3;
		}

		public override bool Equals(object obj)
		{
			return obj is Hash128 h && Equals(h);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(u0, u1, u2, u3);
		}

		public static bool operator ==(Hash128 a, Hash128 b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Hash128 a, Hash128 b)
		{
			return !a.Equals(b);
		}

		public override string ToString()
		{
			return string.Format("{0:x8}{1:x8}{2:x8}{3:x8}", u0, u1, u2, u3);
		}
	}

	public sealed class AssetBundle : Object
	{
		readonly string[] names;

		AssetBundle(string[] names)
		{
			this.names = names;
		}

		/// <summary>
		/// Reads the data as UTF-8 lines of asset names rather than a real bundle, and LoadAsset
		/// hands any name to Resources.Placeholder without checking it against that list.
		/// </summary>
		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			if (binary == null || binary.Length == 0)
			{
				return null;
			}
			string[] names = Encoding.UTF8.GetString(binary).Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(n => n.Trim()).Where(n => n.Length > 0 && !n.Any(char.IsControl)).ToArray();
			return new AssetBundle(names);
		}

		public string[] GetAllScenePaths()
		{
			return names.Where(n => n.EndsWith(".unity", StringComparison.OrdinalIgnoreCase)).ToArray();
		}

		public Object LoadAsset(string name, Type type)
		{
			return Resources.Placeholder(type, Path.GetFileNameWithoutExtension(name));
		}

		public T LoadAsset<T>(string name) where T : Object
		{
			return (T)LoadAsset(name, typeof(T));
		}

		/// <summary>
		/// Completes before returning, unlike Unity, where the load runs in the background.
		/// </summary>
		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			AssetBundleRequest request = new AssetBundleRequest { asset = LoadAsset(name, type) };
			request.Complete();
			return request;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			destroyed = true;
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	/// <summary>
	/// Always reports no bundles, no dependencies and a default Hash128, unlike Unity, which reads
	/// them from the manifest.
	/// </summary>
	public class AssetBundleManifest : Object
	{
		public string[] GetAllAssetBundles()
		{
			return new string[0];
		}

		public string[] GetDirectDependencies(string assetBundleName)
		{
			return new string[0];
		}

		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			return default(Hash128);
		}
	}
}

namespace UnityEngine.Experimental.Networking
{
	public class DownloadHandler : IDisposable
	{
		internal byte[] received = new byte[0];

		public byte[] data
		{
			get { return received; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(received); }
		}

		internal virtual void Receive(byte[] bytes)
		{
			received = bytes;
		}

		public void Dispose()
		{
		}
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler
	{
	}

	public sealed class DownloadHandlerTexture : DownloadHandler
	{
		public Texture2D texture { get; private set; }

		internal override void Receive(byte[] bytes)
		{
			base.Receive(bytes);
			texture = new Texture2D(2, 2);
			texture.LoadImage(bytes);
		}
	}

	public sealed class DownloadHandlerAssetBundle : DownloadHandler
	{
		public AssetBundle assetBundle { get; private set; }

		internal override void Receive(byte[] bytes)
		{
			base.Receive(bytes);
			assetBundle = AssetBundle.LoadFromMemory(bytes);
		}
	}

	public sealed class UnityWebRequest : IDisposable
	{
		WebFetch fetch;
		AsyncOperation operation;

		UnityWebRequest(string url, DownloadHandler handler)
		{
			this.url = url;
			downloadHandler = handler;
		}

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest(uri, new DownloadHandlerBuffer());
		}

		public static UnityWebRequest GetTexture(string uri)
		{
			return new UnityWebRequest(uri, new DownloadHandlerTexture());
		}

		public static UnityWebRequest GetAssetBundle(string uri)
		{
			return new UnityWebRequest(uri, new DownloadHandlerAssetBundle());
		}

		/// <summary>
		/// Version, hash and crc are dropped, so nothing is cached or checked, unlike Unity.
		/// </summary>
		public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc)
		{
			return GetAssetBundle(uri);
		}

		public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc)
		{
			return GetAssetBundle(uri);
		}

		public string url { get; set; }

		public DownloadHandler downloadHandler { get; set; }

		public AsyncOperation Send()
		{
			if (operation != null)
			{
				return operation;
			}
			operation = new AsyncOperation();
			fetch = new WebFetch(url);
			fetch.Finished = () =>
			{
				downloadHandler?.Receive(fetch.Data);
				operation.Complete();
			};
			fetch.Start();
			return operation;
		}

		public bool isDone
		{
			get { return fetch != null && fetch.Done; }
		}

		public string error
		{
			get { return isDone ? fetch.Error : null; }
		}

		public bool isError
		{
			get { return isDone && fetch.Error != null && fetch.Status == 0; }
		}

		public float downloadProgress
		{
			get { return fetch == null ? -1f : fetch.Progress; }
		}

		public ulong downloadedBytes
		{
			get { return fetch == null ? 0 : (ulong)Interlocked.Read(ref fetch.Received); }
		}

		public string GetResponseHeader(string name)
		{
			return isDone && fetch.Headers.TryGetValue(name, out string value) ? value : null;
		}

		public void Abort()
		{
			fetch?.Abort();
		}

		public void Dispose()
		{
			if (fetch != null && !fetch.Done)
			{
				fetch.Abort();
			}
		}
	}
}
