/*
 * Reexposes the graphics quality storage key under the app's constants namespace.
 */
namespace BridaFen.Pulse.App.Constants
{
    public static class LocalStorageConstants
    {
        /// <summary>
        /// Bound at compile time to the graphics constant, so both names hold the same string.
        /// </summary>
        public const string AUTO_BEST_QUALITY_LEVEL = Controllers.GraphicsQuality.GraphicsQualityConstants.AutoBestQualityLevelKey;
    }
}
