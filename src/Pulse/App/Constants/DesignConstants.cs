namespace BridaFen.Pulse.App.Constants
{
	public static class DesignConstants
	{
		/// <summary>
		/// Frame rate for busy screens such as downloads and the device speed test.
		/// </summary>
		public const int MAIN_FRAMERATE = 60;

		/// <summary>
		/// The lower frame rate the game settles on otherwise.
		/// </summary>
		public const int ANIMATION_FRAMERATE = 30;
	}
}
