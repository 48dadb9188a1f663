/*
 * Holds analytics string constants grouped by role: event categories, event ids, a timer name, a
 * load flow category, and start and end step names for loading the game.
 */
namespace BridaFen.Pulse.App.Constants
{
    public static class AnalyticsConstants
    {
        public static class Categories
        {
            public const string CoreGame = "COREGAME";
            public const string Tech = "TECH";
        }

        /// <summary>
        /// Each value is the upper case form of its constant's name, perfProfile included.
        /// </summary>
        public static class EventIds
        {
            public const string TutorialProgress = "TUTORIALPROGRESS";

            public const string InitialDownloadSelection = "INITIALDOWNLOADSELECTION";

            public const string perfProfile = "PERFPROFILE";
        }

        public static class TimerName
        {
            public const string LOADGAME = "LOADGAME";
        }

        /// <summary>
        /// The flow a game load belongs to; it is sent as the event category.
        /// </summary>
        public static class LoadGameFlow
        {
            public const string OTHER = "OTHER";
        }

        /// <summary>
        /// LOADGAMESTART and LOADGAMEEND form a pair of step names, next to the LOADGAME timer
        /// name.
        /// </summary>
        public static class LoadGameStep
        {
            public const string LOADGAMESTART = "LOADGAMESTART";
            public const string LOADGAMEEND = "LOADGAMEEND";
        }
    }
}
