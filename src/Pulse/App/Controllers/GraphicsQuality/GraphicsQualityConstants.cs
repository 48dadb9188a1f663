/*
 * Holds the key string for the automatically chosen best quality level and a two-value on/off enum
 * for high quality.
 */
namespace BridaFen.Pulse.App.Controllers.GraphicsQuality
{
    public static class GraphicsQualityConstants
    {
        public const string AutoBestQualityLevelKey = "AUTO_BEST_QUALITY_LEVEL";
        
        public enum HIGH_QUALITY_LEVEL
        {
            DISABLED,
            ENABLED
        }

    }
}
