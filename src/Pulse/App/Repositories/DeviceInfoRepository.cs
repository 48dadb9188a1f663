/*
 * Gathers runtime facts about the application, the main display, the hardware and the current
 * quality settings into plain text blocks, one per section. Each public Log* method sets the
 * section tag, fills its own fresh StringBuilder through AppendKeyValue with one "key = value"
 * line per property, and passes the finished text with a section title to Log. LogAllInfo runs the
 * four sections in a fixed order. The sections share no builder, only currentTag, which each call
 * overwrites, so after LogAllInfo it holds "Quality".
 */
using System.Text;
using UnityEngine;


namespace BridaFen.Pulse.App.Repositories
{
	public class DeviceInfoRepository : IDeviceInfoRepository
	{
		private string currentTag;


		public DeviceInfoRepository()
		{
		}


		/// <summary>
		/// Produces four separate Log calls with four titles (application, display, system,
		/// quality) rather than one combined block.
		/// </summary>
		public void LogAllInfo()
		{
			LogApplicationInfo();
			LogDisplayInfo();
			LogSystemInfo();
			LogQualityInfo();
		}


		public void LogApplicationInfo()
		{
			currentTag = "App";
			var log = new StringBuilder();

			AppendKeyValue(log, "Bundle Identifier", Application.bundleIdentifier);
			AppendKeyValue(log, "Company Name", Application.companyName);
			AppendKeyValue(log, "Data Path", Application.dataPath);
			// Application.genuine is read only when the platform reports that the check is
			// available; elsewhere the Genuine line is left out entirely instead of being printed
			// with a default value.
			if (Application.genuineCheckAvailable)
			{
				AppendKeyValue(log, "Genuine", Application.genuine);
			}

			AppendKeyValue(log, "Install Mode", Application.installMode);
			AppendKeyValue(log, "Internet Reachability", Application.internetReachability);
			AppendKeyValue(log, "Persistent Data Path", Application.persistentDataPath);
			AppendKeyValue(log, "Platform", Application.platform);
			AppendKeyValue(log, "Product Name", Application.productName);
			AppendKeyValue(log, "Sandbox Type", Application.sandboxType);
			AppendKeyValue(log, "Streaming Assets Path", Application.streamingAssetsPath);
			AppendKeyValue(log, "System Language", Application.systemLanguage);
			AppendKeyValue(log, "Target Frame Rate", Application.targetFrameRate);
			AppendKeyValue(log, "Temporary Cache Path", Application.temporaryCachePath);
			AppendKeyValue(log, "Unity Version", Application.unityVersion);
			AppendKeyValue(log, "Version", Application.version);

			// Every appended line ends in "\n", so the text passed here always ends with a
			// trailing newline.
			Log("Application Info", log.ToString());
		}


		public void LogDisplayInfo()
		{
			currentTag = "Display";
			var log = new StringBuilder();

			// Rendering size is the resolution the app draws at and system size is the display's
			// native resolution, so the two pairs can differ. Only Display.main is read, so other
			// connected displays are not reported.
			AppendKeyValue(log, "Rendering Height", Display.main.renderingHeight);
			AppendKeyValue(log, "Rendering Width", Display.main.renderingWidth);
			AppendKeyValue(log, "System Height", Display.main.systemHeight);
			AppendKeyValue(log, "System Width", Display.main.systemWidth);

			Log("Display Info", log.ToString());
		}


		public void LogSystemInfo()
		{
			currentTag = "System";
			var log = new StringBuilder();

			// Every value is read live from SystemInfo on each call; nothing is cached between
			// calls.
			AppendKeyValue(log, "Device Model", SystemInfo.deviceModel);
			AppendKeyValue(log, "Device Name", SystemInfo.deviceName);
			AppendKeyValue(log, "Device Type", SystemInfo.deviceType);
			AppendKeyValue(log, "Graphics Device ID", SystemInfo.graphicsDeviceID);
			AppendKeyValue(log, "Graphics Device Name", SystemInfo.graphicsDeviceName);
			AppendKeyValue(log, "Graphics Device Type", SystemInfo.graphicsDeviceType);
			AppendKeyValue(log, "Graphics Device Vendor", SystemInfo.graphicsDeviceVendor);
			AppendKeyValue(log, "Graphics Device Vendor ID", SystemInfo.graphicsDeviceVendorID);
			AppendKeyValue(log, "Graphics Device Version", SystemInfo.graphicsDeviceVersion);
			AppendKeyValue(log, "Graphics Memory Size", SystemInfo.graphicsMemorySize);
			AppendKeyValue(log, "Graphics Multithreaded", SystemInfo.graphicsMultiThreaded);
			AppendKeyValue(log, "Graphics Shader Level", SystemInfo.graphicsShaderLevel);
			AppendKeyValue(log, "Max Texture Size", SystemInfo.maxTextureSize);
			AppendKeyValue(log, "Non-Power of Two Size Texture Support", SystemInfo.npotSupport);
			AppendKeyValue(log, "Operating System", SystemInfo.operatingSystem);
			AppendKeyValue(log, "Processor Count", SystemInfo.processorCount);
			AppendKeyValue(log, "Processor Type", SystemInfo.processorType);
			AppendKeyValue(log, "Supported Render Target Count", SystemInfo.supportedRenderTargetCount);
			AppendKeyValue(log, "Supports 3D Textures", SystemInfo.supports3DTextures);
			AppendKeyValue(log, "Supports Accelerometer", SystemInfo.supportsAccelerometer);
			AppendKeyValue(log, "Supports Compute Shaders", SystemInfo.supportsComputeShaders);
			AppendKeyValue(log, "Supports Gyroscope", SystemInfo.supportsGyroscope);
			AppendKeyValue(log, "Supports Image Effects", SystemInfo.supportsImageEffects);
			AppendKeyValue(log, "Supports Instancing", SystemInfo.supportsInstancing);
			AppendKeyValue(log, "Supports Location Service", SystemInfo.supportsLocationService);
			AppendKeyValue(log, "Supports Render Textures", SystemInfo.supportsRenderTextures);
			AppendKeyValue(log, "Supports Render To Cubemap", SystemInfo.supportsRenderToCubemap);
			AppendKeyValue(log, "Supports Shadows", SystemInfo.supportsShadows);
			AppendKeyValue(log, "Supports Sparse Textures", SystemInfo.supportsSparseTextures);
			AppendKeyValue(log, "Supports Stencil", SystemInfo.supportsStencil);
			AppendKeyValue(log, "Supports Vibration", SystemInfo.supportsVibration);
			AppendKeyValue(log, "System Memory Size", SystemInfo.systemMemorySize);

			Log("System Info", log.ToString());
		}


		public void LogQualityInfo()
		{
			currentTag = "Quality";
			var log = new StringBuilder();

			// QualitySettings reports the values of the quality level active at the moment of the
			// call, so a later level change needs another call to show up here.
			AppendKeyValue(log, "Active Color Space", QualitySettings.activeColorSpace);
			AppendKeyValue(log, "Anisotropic Filtering", QualitySettings.anisotropicFiltering);
			AppendKeyValue(log, "Antialiasing", QualitySettings.antiAliasing);
			AppendKeyValue(log, "Billboards Face Camera Position", QualitySettings.billboardsFaceCameraPosition);
			AppendKeyValue(log, "Blend Weights", QualitySettings.blendWeights);
			AppendKeyValue(log, "Desired Color Space", QualitySettings.desiredColorSpace);
			AppendKeyValue(log, "LOD Bias", QualitySettings.lodBias);
			AppendKeyValue(log, "Master Texture Limit", QualitySettings.masterTextureLimit);
			AppendKeyValue(log, "Max LOD Level", QualitySettings.maximumLODLevel);
			AppendKeyValue(log, "Max Queued Frames", QualitySettings.maxQueuedFrames);
			AppendKeyValue(log, "Particle Raycast Budget", QualitySettings.particleRaycastBudget);
			AppendKeyValue(log, "Pixel Light Count", QualitySettings.pixelLightCount);
			AppendKeyValue(log, "Realtime Reflection Probes", QualitySettings.realtimeReflectionProbes);
			AppendKeyValue(log, "Shadow Cascade 2 Split", QualitySettings.shadowCascade2Split);
			AppendKeyValue(log, "Shadow Cascade 4 Split", QualitySettings.shadowCascade4Split);
			AppendKeyValue(log, "Shadow Cascades", QualitySettings.shadowCascades);
			AppendKeyValue(log, "Shadow Distance", QualitySettings.shadowDistance);
			AppendKeyValue(log, "Shadow Projection", QualitySettings.shadowProjection);
			AppendKeyValue(log, "vSync Count", QualitySettings.vSyncCount);

			Log("Quality Info", log.ToString());
		}


		/// <summary>
		/// Takes the value as object so enums, numbers, bools and strings all go through one path,
		/// and AppendFormat turns it into text with ToString; a null value prints as nothing after
		/// the equals sign. For example, key "Processor Count" with value 8 appends "Processor
		/// Count = 8" and a newline. The fixed "\n" gives the same line break on every platform,
		/// unlike Environment.NewLine.
		/// </summary>
		private void AppendKeyValue(StringBuilder log, string key, object val)
		{
			log.AppendFormat("{0} = {1}\n", key, val);
		}


		private void Log(string title, string log, params string[] args)
		{
		}
	}
}
