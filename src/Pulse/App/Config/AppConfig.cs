/*
 * Holds fixed build values and service keys, and the server configurations the client can switch
 * between. The base URL is read from the environment once, when the class is first used, and every
 * configuration is built from it, so all three server types share the same addresses. The current
 * type starts as PRODUCTION and SetCurrentServerType changes it. The URL, CDN and local-data
 * properties read whichever configuration is current at each call.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.Config;
using UnityEngine;

/// <summary>
/// Build and server settings. Every server address derives from one base URL: the PULSE_SERVER
/// environment variable, else http://127.0.0.1:8787/.
/// </summary>
public static class AppConfig
{
	const string ServerSettingVariable = "PULSE_SERVER";
	const string DefaultServerBaseUrl = "http://127.0.0.1:8787/";

	public static readonly string clientVersion = "1.0.0";
	public static readonly string buildDate = "2026-12-13";
	public static readonly string buildShortHash = "0000000";
	public static readonly string BundleId = "com.example.cardgame";

	public static readonly string PubnubPublishKey = "pub-local";
	public static readonly string PubnubSubscribeKey = "sub-local";
	/// <summary>
	/// A new random value on every run, made when the class is initialised.
	/// </summary>
	public static readonly string PubnubUUID = Guid.NewGuid().ToString();
	public static readonly string ErrorReporterToken = "local-error-reporter";
	public static readonly string AdjustToken = "local-adjust";
	public static readonly string RemoteServerCertificate = string.Empty;

	public static string CUSTOM_IP = "127.0.0.1";

	/// <summary>
	/// Must stay above ServerConfigurations. Static fields initialise in textual order, and
	/// CreateConfiguration reads this field, which would still be null if it came later.
	/// </summary>
	static readonly string ServerBaseUrl = ReadServerBaseUrl();

	public static readonly Dictionary<ServerConfiguration.ServerType, ServerConfiguration> ServerConfigurations = new Dictionary<ServerConfiguration.ServerType, ServerConfiguration>
	{
		{ ServerConfiguration.ServerType.LOCALHOST, CreateConfiguration(ServerConfiguration.ServerType.LOCALHOST) },
		{ ServerConfiguration.ServerType.CUSTOM_IP, CreateConfiguration(ServerConfiguration.ServerType.CUSTOM_IP) },
		{ ServerConfiguration.ServerType.PRODUCTION, CreateConfiguration(ServerConfiguration.ServerType.PRODUCTION) },
	};

	static ServerConfiguration.ServerType currentServerType = ServerConfiguration.ServerType.PRODUCTION;

	public static string ProductionServerFileURL { get { return ServerBaseUrl + "client_url_config.json"; } }

	/// <summary>
	/// GameServerHost and GameServerUrl return the same value.
	/// </summary>
	public static string GameServerHost { get { return GetCurrentServerConfiguration().URL; } }

	public static string GameServerUrl { get { return GetCurrentServerConfiguration().URL; } }

	public static string URLcdn { get { return GetCurrentServerConfiguration().CDNURL; } }

	public static bool UseLocalMasterData { get { return GetCurrentServerConfiguration().UseLocalMasterData; } }

	public static bool UseLocalAssets { get { return GetCurrentServerConfiguration().UseLocalAssets; } }

	public static bool IsProduction { get { return currentServerType == ServerConfiguration.ServerType.PRODUCTION; } }

	public static string ApplicationPersistentDataPath { get { return Application.persistentDataPath; } }

	public static string ApplicationStreamingAssetsPath { get { return Application.streamingAssetsPath; } }

	public static ServerConfiguration GetCurrentServerConfiguration()
	{
		// The starting type is in the dictionary, and SetCurrentServerType refuses types that
		// aren't, so this lookup finds an entry unless the public dictionary itself is changed.
		return ServerConfigurations[currentServerType];
	}

	public static void SetCurrentServerType(ServerConfiguration.ServerType serverType)
	{
		if (!ServerConfigurations.ContainsKey(serverType))
		{
			throw new ArgumentException("No server configuration for " + serverType);
		}
		currentServerType = serverType;
	}

	static ServerConfiguration CreateConfiguration(ServerConfiguration.ServerType serverType)
	{
		// The asset bundles are not shipped, so every configuration loads the local assets.
		return new ServerConfiguration(serverType, ServerBaseUrl, false, ServerBaseUrl + "cdn/", ServerBaseUrl + "masterdata/", true);
	}

	static string ReadServerBaseUrl()
	{
		string url = Environment.GetEnvironmentVariable(ServerSettingVariable);
		if (string.IsNullOrEmpty(url))
		{
			url = DefaultServerBaseUrl;
		}
		// Trailing slashes are trimmed and exactly one is added back, so appending paths such as
		// cdn/ never doubles or drops the slash.
		return url.TrimEnd('/') + "/";
	}
}
