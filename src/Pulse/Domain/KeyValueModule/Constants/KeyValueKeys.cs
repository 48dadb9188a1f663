/*
 * Holds the key names used to read settings from the key-value master data.
 */
namespace BridaFen.Pulse.Domain.KeyValueModule.Constants
{
	public static class KeyValueKeys
	{
		private static readonly string RateGameUrlKeyFormat = "{0}_appstore_url";

		public static string RateGameUrlKey
		{
			get {
				string os = string.Empty; 
				os = "android";
				// The platform part is fixed, so the key is always android_appstore_url.
				return string.Format(RateGameUrlKeyFormat, os);
			}
		}

        public const string MaxInitialDownloadAssetChunk = "max_initial_download_asset_chunk";

        public const string FilterChatProfanity = "filter_chat_profanity";
	}
}
