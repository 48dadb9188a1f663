/*
 * Holds one backend environment's settings: server URL, CDN URL, master data URL and local-data
 * flags. All values are set in the constructor, and only URL can change later, through
 * SetServerURL.
 */
using System.Text;

namespace BridaFen.Pulse.App.Config
{
	public class ServerConfiguration
	{
		/// <summary>
		/// The numbers are grouped: local choices below 100, DEV-series servers from 100, then QA,
		/// STAGING and PRODUCTION at 110, 200 and 300.
		/// </summary>
		public enum ServerType
		{
			NONE = 0,
			LOCALHOST = 1,
			CUSTOM_IP = 2,
			DEV1 = 100,
			DEV2 = 101,
			DEV3 = 102,
			DEV_QA = 103,
			DEV_EVENTS = 104,
			QA = 110,
			STAGING = 200,
			PRODUCTION = 300
		}

		public ServerConfiguration(ServerType serverType, string url, bool useLocalMasterData, string cdnUrl, string masterDataURL, bool useLocalAssets)
		{
			EnvironmentType = serverType;
			URL = url;
			UseLocalMasterData = useLocalMasterData;
			CDNURL = cdnUrl;
			MasterDataURL = masterDataURL;
			UseLocalAssets = useLocalAssets;
		}

		public ServerType EnvironmentType { get; private set; }

		public string URL { get; private set; }

		public bool UseLocalMasterData { get; private set; }

		public string CDNURL { get; private set; }

		public string MasterDataURL { get; private set; }

		public bool UseLocalAssets { get; private set; }

		public void SetServerURL(string newUrl)
		{
			URL = newUrl;
		}

		public string GetServerDescription()
		{
			var builder = new StringBuilder();
			builder.AppendLine("Environment: " + EnvironmentType.ToString());
			// URL, CDNURL and MasterDataURL must be non-null here, because ToString is called on
			// each of them.
			builder.AppendLine("URL: " + URL.ToString());
			builder.AppendLine("UseLocalMasterData: " + UseLocalMasterData.ToString());
			builder.AppendLine("CDNURL: " + CDNURL.ToString());
			builder.AppendLine("MasterDataURL: " + MasterDataURL.ToString());
			builder.AppendLine("UseLocalAssets: " + UseLocalAssets.ToString());
			return builder.ToString();
		}

		public override string ToString()
		{
			// Prints only the environment name. GetServerDescription gives the full settings.
			return EnvironmentType.ToString();
		}
	}
}
