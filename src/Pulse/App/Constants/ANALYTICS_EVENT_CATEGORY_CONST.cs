namespace BridaFen.Pulse.App.Constants
{
    /// <summary>
    /// Event categories, given as the level of a PerfLib timer; a timer's stop names the same level.
    /// </summary>
    public static class ANALYTICS_EVENT_CATEGORY_CONST
    {
        public const int BILLING = 1;
    }
}
