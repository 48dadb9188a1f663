/*
 * Static build settings: fixed version, product name and bundle identifier strings, plus a build
 * hash and build date that start empty.
 */
namespace BridaFen.AppBuilder
{
	public class Config {
		public static string buildHash = string.Empty;
		public static string buildDate = string.Empty;
		public static string Version = "2.0";
		public static string ProductName = "Color Puzzle";
		public static string BundleIdentifier = "com.ixdalor.color";
		public static string AppBladeAndroid = "YOUR_APPBLADE_ANDROID_TOKEN";
	};
}
