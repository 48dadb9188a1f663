namespace BridaFen.Pulse.App.Constants
{
    /// <summary>
    /// Category and event id strings sent with analytics events; renaming them changes what gets
    /// reported.
    /// </summary>
    public static class AnalyticsConstants
    {
        public static class Categories
        {
            public const string CoreGame = "COREGAME";
            public const string Tech = "TECH";
        }

        public static class EventIds
        {
            public const string TutorialProgress = "TUTORIALPROGRESS";

            public const string InitialDownloadSelection = "INITIALDOWNLOADSELECTION";

            public const string perfProfile = "PERFPROFILE";
        }
    }
}
