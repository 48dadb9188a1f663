/*
 * Holds the scene names and two static tables. The first lists root navigation scenes with their
 * sub-scenes, and the second lists scenes that persist along with their default parameters. The
 * static helpers answer lookups against these tables.
 */
using BridaFen.Pulse.Domain.PlayerModule.DTO;
using System.Collections.Generic;

namespace BridaFen.Pulse.App
{
    public sealed class SceneNames
    {
        public const string ServerSelectionScene = "ServerSelectionScene";
        public const string SplashScene = "SplashScene";
        public const string RestartScene = "RestartScene";
        public const string LoginScene = "LoginScene";
        public const string InitialDownloadScene = "InitialDownloadScene";
        public const string MovieScene = "MovieScene";
        public const string HomeScene = "HomeScene";
        /// <summary>
        /// The value is "DeckScene", not "DecksScene".
        /// </summary>
        public const string DecksScene = "DeckScene";
        public const string BattleBridgeScene = "BattleBridgeScene";
        public const string BattleScene = "BattleScene";
        public const string GachaScene = "GachaScene";
        public const string GachaDetailsScene = "GachaDetailsScene";
        public const string GachaResultScene = "GachaResultScene";
        public const string GachaRevealScene = "GachaRevealScene";
        public const string CardSummaryScene = "CardSummaryScene";
        public const string GuildScene = "GuildScene";
        public const string GuildEditScene = "GuildEditScene";
        public const string BattlePrepScene = "BattlePrepScene";
        public const string WorldScene = "WorldScene";
        /// <summary>
        /// WorldMap is the only registered sub-scene, and it belongs to WorldScene.
        /// </summary>
        public const string WorldMap = "WorldMapScene";
        public const string MasteryHubScene = "MasteryHubScene";
        public const string MasteryTreeScene = "MasteryTreeScene";
        public const string CollectionScene = "CollectionScene";
        public const string PuzzleScene = "PuzzleScene";
        public const string PvpMainScene = "PvPMainScene";
        public const string PvpPrizesScene = "PvPPrizesScene";
        public const string SpecialCampaignsListScene = "SpecialCampaignsListScene";
        public const string QuestScene = "QuestScene";
        public const string SpireScene = "SpireScene";
        public const string GuildWarScene = "GuildWarScene";
        public const string GuildWarPrizesScene = "GuildWarPrizesScene";

        /// <summary>
        /// Keys are root navigation scenes, and each set holds that root's sub-scenes. Example:
        /// IsSubScene(WorldScene, WorldMap) is true, while IsSubScene(HomeScene, WorldMap) is
        /// false.
        /// </summary>
        private static Dictionary<string, HashSet<string>> NavigationScenes = new Dictionary<string, HashSet<string>>
        {
            {HomeScene, new HashSet<string>()},
            {WorldScene, new HashSet<string> {WorldMap}},
            {DecksScene, new HashSet<string>()},
            {CollectionScene, new HashSet<string>()},
            {GuildScene, new HashSet<string>()},
            {GachaScene, new HashSet<string>()}
        };

        /// <summary>
        /// An empty array means the scene takes no arguments. CardSummaryScene reopens with
        /// (int)CardType.All and a null second argument.
        /// </summary>
        private static Dictionary<string, object[]> PersistingScenes = new Dictionary<string, object[]>
        {
            {HomeScene, new object[0]},
            {WorldScene, new object[0]},
            {GachaScene, new object[0]},
            {CollectionScene, new object[0]},
            {DecksScene, new object[0]},
            {GuildScene, new object[0]},
            {CardSummaryScene, new object[] {(int) CardType.All, null}}
        };

        public static List<string> GetPersistingScenes()
        {
            // Returns a new list of the keys, so changing it leaves the table untouched. Its order
            // follows Dictionary enumeration.
            return new List<string>(PersistingScenes.Keys);
        }

        public static object[] GetParametersForScene(string sceneName)
        {
            // Throws KeyNotFoundException for a scene that is not listed, so check HasToPersist
            // first. The returned array is the one stored in the table, so edits to it carry over
            // to later calls.
            return PersistingScenes[sceneName];
        }

        public static bool HasToPersist(string sceneName)
        {
            // A null name throws ArgumentNullException from ContainsKey.
            return PersistingScenes.ContainsKey(sceneName);
        }

        public static bool IsRootNaivgationScene(string sceneName)
        {
            return NavigationScenes.ContainsKey(sceneName);
        }

        public static bool IsSubScene(string rootScene, string subScene)
        {
            // An unknown root yields false instead of throwing on the indexer.
            if (!NavigationScenes.ContainsKey(rootScene))
            {
                return false;
            }

            return NavigationScenes[rootScene].Contains(subScene);
        }
    }
}
