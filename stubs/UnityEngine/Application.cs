// Stand-in for the Unity engine: Application, PlayerPrefs, Screen and the device information the game reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage
	{
		English = 10,
		French = 14,
		German = 15,
		Italian = 21,
		Russian = 30,
		Spanish = 34,
		Unknown = 42
	}

	public enum ApplicationInstallMode
	{
		Unknown = 0,
		Store = 1,
		DeveloperBuild = 2
	}

	public enum ApplicationSandboxType
	{
		Unknown = 0,
		NotSandboxed = 1
	}

	public static class Application
	{
		static string persistentPath;
		static string streamingPath;

		public static string persistentDataPath
		{
			// Unlike Unity, where this path is read-only and chosen by the platform, the stub
			// takes a set value, then the named environment variable, then a folder under the
			// current directory, and creates that folder on every read.
			get { return Folder(ref persistentPath, "PULSE_PERSISTENT_DATA_PATH", "PersistentData"); }
			set { persistentPath = value; }
		}

		public static string streamingAssetsPath
		{
			get { return Folder(ref streamingPath, "PULSE_STREAMING_ASSETS_PATH", "StreamingAssets"); }
			set { streamingPath = value; }
		}

		public static string temporaryCachePath
		{
			get { return Path.Combine(persistentDataPath, "Cache"); }
		}

		public static string dataPath
		{
			get { return Directory.GetCurrentDirectory(); }
		}

		static string Folder(ref string path, string setting, string folder)
		{
			if (path == null)
			{
				path = Environment.GetEnvironmentVariable(setting);
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Directory.GetCurrentDirectory(), folder);
				}
			}
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// In Unity this and the next two values are read-only and come from the device; here they
		/// can be set, and start as Android, a local network and English.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

		public static int targetFrameRate { get; set; } = -1;

		public static bool isPlaying
		{
			get { return true; }
		}

		public static bool genuineCheckAvailable
		{
			get { return false; }
		}

		public static bool genuine
		{
			// Always false here; Unity reports false only when the build has been altered.
			get { return false; }
		}

		public static ApplicationInstallMode installMode
		{
			get { return ApplicationInstallMode.Unknown; }
		}

		public static ApplicationSandboxType sandboxType
		{
			get { return ApplicationSandboxType.Unknown; }
		}

		/// <summary>
		/// Unity's bundle, company, product and version values are read-only build settings; here
		/// they can be set and start empty.
		/// </summary>
		public static string bundleIdentifier { get; set; } = "";

		public static string companyName { get; set; } = "";

		public static string productName { get; set; } = "";

		public static string version { get; set; } = "";

		public static string unityVersion
		{
			get { return "stand-in"; }
		}

		public static void OpenURL(string url)
		{
			// Unlike Unity, no page is opened; the address is only logged.
			Debug.Log("OpenURL: " + url);
			// The page opens outside the game: the app is paused, and the player comes back.
			EngineLoop.Post(() => EngineLoop.SendApplicationPause(true));
			EngineLoop.Post(() => EngineLoop.SendApplicationPause(false));
		}

		public static void Quit()
		{
			EngineLoop.QuitRequested = true;
			EngineLoop.SendApplicationQuit();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> store;
		static string loadedFrom;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, string> Store
		{
			get
			{
				string path = FilePath;
				if (store == null || loadedFrom != path)
				{
					store = new Dictionary<string, string>();
					loadedFrom = path;
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								store[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
							}
						}
					}
				}
				return store;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}

		static void Set(string key, string value)
		{
			lock (typeof(PlayerPrefs))
			{
				Store[key] = value;
				// Unity writes prefs on Save or at quit, but here every change rewrites the whole
				// file at once.
				Save();
			}
		}

		static string Get(string key)
		{
			lock (typeof(PlayerPrefs))
			{
				return Store.TryGetValue(key, out string value) ? value : null;
			}
		}

		public static void SetString(string key, string value)
		{
			Set(key, value ?? "");
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return Get(key) ?? defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value = Get(key);
			return value != null && int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int result) ? result : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string value = Get(key);
			return value != null && float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float result) ? result : defaultValue;
		}

		public static void DeleteAll()
		{
			lock (typeof(PlayerPrefs))
			{
				Store.Clear();
				Save();
			}
		}

		public static void Save()
		{
			lock (typeof(PlayerPrefs))
			{
				File.WriteAllLines(FilePath, Store.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Unity's screen width, height and dpi are read-only and come from the device; here they
		/// can be set, and start at 1080 by 1920 at 320 dpi.
		/// </summary>
		public static int width { get; set; } = 1080;

		public static int height { get; set; } = 1920;

		public static float dpi { get; set; } = 320f;

		public static int sleepTimeout { get; set; }
	}

	public class Display
	{
		public static Display main { get; } = new Display();

		public int renderingWidth
		{
			get { return Screen.width; }
		}

		public int renderingHeight
		{
			get { return Screen.height; }
		}

		public int systemWidth
		{
			get { return Screen.width; }
		}

		public int systemHeight
		{
			get { return Screen.height; }
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum DeviceType
	{
		Unknown = 0,
		Handheld = 1,
		Console = 2,
		Desktop = 3
	}

	public static class SystemInfo
	{
		public static string operatingSystem
		{
			get { return Environment.OSVersion.ToString(); }
		}

		public static string deviceModel
		{
			get { return "PC"; }
		}

		public static string deviceName
		{
			get { return Environment.MachineName; }
		}

		public static DeviceType deviceType
		{
			get { return DeviceType.Desktop; }
		}

		public static string deviceUniqueIdentifier
		{
			get
			{
				// Unity derives this from the hardware; here a random id is made on the first read
				// and kept in a file under persistentDataPath.
				string path = Path.Combine(Application.persistentDataPath, "device-id.txt");
				if (!File.Exists(path))
				{
					File.WriteAllText(path, Guid.NewGuid().ToString("N"));
				}
				return File.ReadAllText(path).Trim();
			}
		}

		public static int processorCount
		{
			get { return Environment.ProcessorCount; }
		}

		public static string processorType
		{
			get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); }
		}

		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}

		public static int graphicsDeviceID
		{
			get { return 0; }
		}

		public static string graphicsDeviceName
		{
			get { return "Null Device"; }
		}

		public static string graphicsDeviceType
		{
			get { return "Null"; }
		}

		public static string graphicsDeviceVendor
		{
			get { return ""; }
		}

		public static int graphicsDeviceVendorID
		{
			get { return 0; }
		}

		public static string graphicsDeviceVersion
		{
			get { return "NULL"; }
		}

		public static int graphicsMemorySize
		{
			get { return 0; }
		}

		public static bool graphicsMultiThreaded
		{
			get { return false; }
		}

		public static int graphicsShaderLevel
		{
			get { return 0; }
		}

		public static int maxTextureSize
		{
			get { return 0; }
		}

		public static string npotSupport
		{
			get { return "None"; }
		}

		public static int supportedRenderTargetCount
		{
			get { return 0; }
		}

		public static bool supports3DTextures
		{
			get { return false; }
		}

		public static bool supportsAccelerometer
		{
			get { return false; }
		}

		public static bool supportsComputeShaders
		{
			get { return false; }
		}

		public static bool supportsGyroscope
		{
			get { return false; }
		}

		public static bool supportsImageEffects
		{
			get { return false; }
		}

		public static bool supportsInstancing
		{
			get { return false; }
		}

		public static bool supportsLocationService
		{
			get { return false; }
		}

		public static bool supportsRenderTextures
		{
			get { return false; }
		}

		public static bool supportsRenderToCubemap
		{
			get { return false; }
		}

		public static bool supportsShadows
		{
			get { return false; }
		}

		public static int supportsSparseTextures
		{
			get { return 0; }
		}

		public static int supportsStencil
		{
			get { return 0; }
		}

		public static bool supportsVibration
		{
			get { return false; }
		}
	}

	public static class QualitySettings
	{
		public static string activeColorSpace
		{
			get { return "Gamma"; }
		}

		public static string desiredColorSpace
		{
			get { return "Gamma"; }
		}

		public static string anisotropicFiltering
		{
			get { return "Disable"; }
		}

		public static int antiAliasing { get; set; }

		public static bool billboardsFaceCameraPosition { get; set; }

		public static string blendWeights
		{
			get { return "OneBone"; }
		}

		public static float lodBias { get; set; } = 1f;

		public static int masterTextureLimit { get; set; }

		public static int maximumLODLevel { get; set; }

		public static int maxQueuedFrames { get; set; } = 2;

		public static int particleRaycastBudget { get; set; }

		public static int pixelLightCount { get; set; }

		public static bool realtimeReflectionProbes { get; set; }

		public static float shadowCascade2Split { get; set; }

		public static Vector3 shadowCascade4Split { get; set; }

		public static int shadowCascades { get; set; }

		public static float shadowDistance { get; set; }

		public static string shadowProjection
		{
			get { return "CloseFit"; }
		}

		public static int vSyncCount { get; set; }
	}

	// Nothing beyond this machine is reached here: an address of this machine replies on the next frame,
	// any other never does.
	public sealed class Ping
	{
		readonly int startFrame;
		readonly bool reply;

		public Ping(string address)
		{
			startFrame = Time.frameCount;
			System.Net.IPAddress ip;
			reply = System.Net.IPAddress.TryParse(address, out ip) && (System.Net.IPAddress.IsLoopback(ip)
				|| System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Any(n => n.GetIPProperties().UnicastAddresses.Any(a => a.Address.Equals(ip))));
			Debug.Log("Ping " + address + (reply ? ": reply" : ": no reply"));
		}

		public bool isDone
		{
			get { return Time.frameCount > startFrame; }
		}

		public int time
		{
			get { return isDone && reply ? 0 : -1; }
		}
	}
}
