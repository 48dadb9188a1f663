namespace BridaFen.DownloadModule {
	/// <summary>
	/// Response headers naming the CDN node that served a file, in the order they are asked.
	/// </summary>
	public static class CDNHeaders {
		public static readonly string[] all = {
			"X-CDN",
			"X-Served-By",
			"Via"
		};
	}
}
