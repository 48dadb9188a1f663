/*
 * Turns a scene name plus a loosely typed argument array into the request model that describes how
 * that scene should open. The constructor registers one builder per scene name in a dictionary.
 * The public methods look up the builder and cast its result to the type the caller asks for. Each
 * builder reads its expected arguments by position, fills in display flags, and sometimes pulls
 * extra data from the injected services. Callers must know each scene's argument layout, because
 * builders unbox or cast positions directly and fail on the wrong type or count.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;

namespace BridaFen.Pulse.App.Common.Factories
{
    public class SceneRequestFactory : ISceneRequestFactory
    {
        /// <summary>
        /// Read only by the card summary builder, to pick and clone the current deck.
        /// </summary>
        private IDeckService			_deckService;
        /// <summary>
        /// Read by the deck builder for owned character ids and by the card summary builder for the
        /// gamer's current decks.
        /// </summary>
        private IGamerService			_gamerService;
        private ICharacterService		_characterService;
        private IDataModelService		_dataModelService;

        /// <summary>
        /// Every registered builder returns a subclass of SceneRequestModel, and C# allows a method
        /// group with a more derived reference return type to convert to this delegate. The default
        /// value of type never applies here, because the dictionary lookup always passes it
        /// explicitly.
        /// </summary>
        private delegate SceneRequestModel BuildSceneRequestModelDelegate(string sceneName, SceneRequestType type = SceneRequestType.Push, params object[] args);
        /// <summary>
        /// Keyed by exact scene name, so lookups are case sensitive; filled once, by the
        /// constructor.
        /// </summary>
        private Dictionary<string, BuildSceneRequestModelDelegate> sceneRequestBuilders = new Dictionary<string, BuildSceneRequestModelDelegate>();

        private SceneRequestFactory(IDeckService deckService, IGamerService gamerService, ICharacterService characterService, IDataModelService dataModelService)
        {
            _deckService = deckService;
            _gamerService = gamerService;
            _characterService = characterService;
            _dataModelService = dataModelService;

            // Must run in the constructor, because the public build methods depend on the
            // dictionary already being filled.
            InitializeBuildFunctions();
        }

        private void InitializeBuildFunctions()
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each scene name may be
            // registered only once. One builder may serve several names, as these two and the
            // battle and gacha result pairs below do.
            sceneRequestBuilders.Add("InitialDownloadScene", BuildSimpleInitialSceneRequestModel);
            sceneRequestBuilders.Add("MovieScene", BuildSimpleInitialSceneRequestModel);
            sceneRequestBuilders.Add("HomeScene", BuildHomeSceneRequestModel);
            sceneRequestBuilders.Add("WorldScene", BuildWorldSceneRequestModel);
            sceneRequestBuilders.Add("CollectionScene", BuildCollectionSceneRequestModel);
            sceneRequestBuilders.Add("GachaScene", BuildGachaSceneRequestModel);
            sceneRequestBuilders.Add("GuildScene", BuildGuildSceneRequestModel);
            sceneRequestBuilders.Add("GuildEditScene", BuildGuildEditSceneRequestModel);
            sceneRequestBuilders.Add("DeckScene", BuildDecksSceneRequestModel);
            sceneRequestBuilders.Add("GachaDetailsScene", BuildGachaDetailSceneRequestModel);
            sceneRequestBuilders.Add("WorldMapScene", BuildWorldMapSceneRequestModel);
            sceneRequestBuilders.Add("BattlePrepScene", BuildBattlePrepSceneRequestModel);
            sceneRequestBuilders.Add("BattleBridgeScene", BuildBattleSceneRequestModel);
            sceneRequestBuilders.Add("BattleScene", BuildBattleSceneRequestModel);
            sceneRequestBuilders.Add("GachaRevealScene", BuildGachaResultsSceneRequestModel);
            sceneRequestBuilders.Add("GachaResultScene", BuildGachaResultsSceneRequestModel);
            sceneRequestBuilders.Add("CardSummaryScene", BuildCardSummaryRequestModel);
            sceneRequestBuilders.Add("MasteryHubScene", BuildMasteryHubRequestModel);
            sceneRequestBuilders.Add("MasteryTreeScene", BuildMasteryTreeRequestModel);
            sceneRequestBuilders.Add("PuzzleScene", BuildPuzzleSceneRequestModel);
            sceneRequestBuilders.Add("PvPMainScene", BuildPvpMainSceneRequestModel);
            sceneRequestBuilders.Add("PvPPrizesScene", BuildPvpPrizesSceneRequestModel);
            sceneRequestBuilders.Add("SplashScene", BuildSplashScreenRequestModel);
            sceneRequestBuilders.Add("RestartScene", BuildRestartScreenRequestModel);
            sceneRequestBuilders.Add("SpecialCampaignsListScene", BuildSpecialCampaignsListSceneRequestModel);
            sceneRequestBuilders.Add("QuestScene", BuildQuestSceneRequestModel);
            sceneRequestBuilders.Add("SpireScene", BuildSpireSceneRequestModel);
            sceneRequestBuilders.Add("GuildWarScene", BuildGuildWarSceneRequestModel);
            sceneRequestBuilders.Add("GuildWarPrizesScene", BuildGuildWarPrizesSceneRequestModel);
        }

        /// <summary>
        /// Returns null in two cases: the scene name has no builder, or the builder's result is not
        /// a T, because the as cast yields null rather than throwing. A builder can also return
        /// null itself, for example the card summary builder when its first argument does not
        /// parse.
        /// </summary>
        public T BuildSceneRequestModel<T>(string sceneName, SceneRequestType type, params object[] args) where T : SceneRequestModel
        {
            if (sceneRequestBuilders.ContainsKey(sceneName))
            {
                return sceneRequestBuilders[sceneName](sceneName, type, args) as T;
            }

            return null;
        }

        public T BuildSceneRequestModelFromString<T>(string sceneName, SceneRequestType type, string modelString) where T : SceneRequestModel
        {
            // The string is converted to an argument array and then handled exactly like the array
            // overload, so the chosen builder applies the same positional rules.
            return BuildSceneRequestModel<T>(sceneName, type, modelString.StringToArgs()); 
        }

        #region Private Build Scene Request Model Methods

        private SceneRequestModel BuildBaseRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            return new SceneRequestModel(sceneName, type);
        }

        private BaseNavigationSceneRequestModel BuildBaseNavigationRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            // An as cast gives null for an argument of another type, but an empty args array
            // throws IndexOutOfRangeException here.
            BaseNavigationSceneModel navigationModel = args[0] as BaseNavigationSceneModel;

            return new BaseNavigationSceneRequestModel(sceneName, type, navigationModel);
        }

        private BaseNavigationSceneRequestModel BuildSimpleInitialSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            // Both initial scenes share this fixed layout, with only the footer shown, and they
            // ignore args.
            BaseNavigationSceneModel baseNavigationSceneModel = new BaseNavigationSceneModel(showHeader: false, showBackButton: false, showFooter: true, showMenuButton: false, showQuestButton: false);
            return new BaseNavigationSceneRequestModel(sceneName, type, baseNavigationSceneModel);
        }

        private HomeSceneRequestModel BuildHomeSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            return new HomeSceneRequestModel(sceneName, type, showBackButton: false, showMenuButton: false, showQuestButton: false);
        }

        private WorldSceneRequestModel BuildWorldSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            return new WorldSceneRequestModel(sceneName, type);
        }

        private WorldMapSceneRequestModel BuildWorldMapSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            WorldMapSceneModel requestModel = new WorldMapSceneModel();
            
            return new WorldMapSceneRequestModel(sceneName, type, requestModel);
        }

        private CollectionSceneRequestModel BuildCollectionSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            return new CollectionSceneRequestModel(sceneName, type);
        }

        private GuildSceneRequestModel BuildGuildSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            return new GuildSceneRequestModel(sceneName, type);
        }

        private GuildEditSceneRequestModel BuildGuildEditSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            bool showPowerUp = false;
            bool showResourceBar = false;
            bool showGoToMap = false;
            bool showGoToMasteryTree = true;
            bool showBonusCardIcons = false;

            // Needs at least three arguments. Positions 0 and 1 use as casts and become null on a
            // type mismatch. Position 2 is unboxed, so it throws if it is null or anything other
            // than a boxed bool.
            GuildEditSceneModel guildEditSceneModel = new GuildEditSceneModel(args[0] as IGuild, args[1] as string, (bool)args[2], showPowerUp, showResourceBar, showGoToMap, showBonusCardIcons, showGoToMasteryTree);

            return new GuildEditSceneRequestModel(sceneName, type, guildEditSceneModel);
        }

        private GachaSceneRequestModel BuildGachaSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            return new GachaSceneRequestModel(sceneName, type, showBackButton: true, showMenuButton: false, showQuestButton: true);
        }

        private SpecialCampaignsListSceneRequestModel BuildSpecialCampaignsListSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            return new SpecialCampaignsListSceneRequestModel(sceneName, type, new BaseNavigationSceneModel(showHeader: false, showBackButton: true, showFooter: false, showMenuButton: false, showQuestButton: true));
        }
        
        private GachaDetailSceneRequestModel BuildGachaDetailSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            // A direct cast, so a missing or wrongly typed first argument throws rather than
            // yielding null.
            return new GachaDetailSceneRequestModel(sceneName, type, new GachaDetailModel((IGamerGacha)args[0]));        
        }

        private MasteryHubSceneRequestModel BuildMasteryHubRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            MasteryHubSceneModel sceneModel = new MasteryHubSceneModel(
                showHeader: true,
                showBackButton: true,
                showFooter: false,
                showMenuButton: true,
                showQuestButton: true);

            return new MasteryHubSceneRequestModel(sceneName, type, sceneModel);
        }

        private MasteryTreeSceneRequestModel BuildMasteryTreeRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            // A null or empty args array gives a null request model, which BuildSceneRequestModel
            // passes back to its caller.
            if (args == null || args.Length == 0)
            {
                return null;
            }
            
            IResearchTree tree = (IResearchTree)args[0];
            
            MasteryTreeSceneModel sceneModel = new MasteryTreeSceneModel(
                research: tree,
                showHeader: false,
                showBackButton: false,
                showFooter: false,
                showMenuButton: false,
                showQuestButton: false
            );

            return new MasteryTreeSceneRequestModel(sceneName, type, sceneModel);
        }

        private GachaResultsSceneRequestModel BuildGachaResultsSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            // Results supplied by the caller take priority, and they sit at position 1, not 0.
            // Each element is cast to GachaResultsModel, null elements are kept as null, and only
            // the first one is used. An empty sequence makes results[0] throw
            // IndexOutOfRangeException.
            if (args != null && args.Length >= 2 && args[1] != null)
            {
                var data = (IEnumerable)args[1];

                var results = data
                    .Cast<object>()
                    .Select(x => x != null ? (GachaResultsModel) x : null)
                    .ToArray();

                return new GachaResultsSceneRequestModel(sceneName, results[0]);
            }

            bool showPowerUp = false;
            bool showResourceBar = true;
            // Fallback when no results are given: it builds the list from every master data entry
            // whose product type is CHARACTER.
            Dictionary<long, IPlayerData> playerDataDictionary = _dataModelService.GetDictionaryMasterDataModel<IPlayerData>();
            List<long> characterList = playerDataDictionary.Values.Where(pd => pd.ProductTypeEnum == BankConstants.ProductType.CHARACTER).Select(pd => pd.ProductId).ToList();
            // Drops the first id in the enumeration order of the filtered values. It throws
            // ArgumentOutOfRangeException when no character products exist.
            characterList.RemoveAt(0);

            GachaResultsModel data2 = new GachaResultsModel(characterList, showPowerUp, showResourceBar) ;
            return new GachaResultsSceneRequestModel(sceneName, data2);
        }

        private DecksSceneRequestModel BuildDecksSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            List<long> ownedCharacters = _gamerService.GetGamerCharacterIdsList();
            var ownedCharacterModels = _characterService.GetCharacterModelListByIds(ownedCharacters);

            bool showPowerUp = true;
            bool showDeckSettings = false;
            bool showPresets = true;
            bool showResourceBar = true;
            bool showBonusCardIcons = false;
            IClassBoost classBoost = null;
            int currentDeckIndex = -1;

            // The flags are read only when there are at least three arguments. With one or two
            // arguments, all of them are ignored and the defaults stay in place. For example,
            // {true, false, true, 2} gives showPowerUp true, showDeckSettings false, showPresets
            // true, currentDeckIndex 2 and classBoost null.
            if (args != null && args.Length >= 3)
            {
                showPowerUp = (bool)args[0];
                showDeckSettings = (bool)args[1];
                showPresets = (bool)args[2];

                if (args.Length > 3)
                {
                    // An unboxing cast: a boxed long or short here throws, even though the value
                    // would fit in an int.
                    currentDeckIndex = (int)args[3];
                }

                if (args.Length > 4)
                {
                    classBoost = (IClassBoost)args[4];
                }
            }

            DeckSceneModel deckModel = new DeckSceneModel(ownedCharacterModels, currentDeckIndex, classBoost, showPowerUp, showDeckSettings, showPresets, showBonusCardIcons, showResourceBar);
            DecksSceneRequestModel decksSceneRequestModel = new DecksSceneRequestModel(sceneName, type, deckModel);
            return decksSceneRequestModel;
        }

        private BattleSceneRequestModel BuildBattleSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            BattleConstants.BattleType	battleType = BattleConstants.BattleType.PVE;

            // With no arguments the battle type defaults to PVE and the animation queue stays
            // null.
            if (args != null && args.Length > 0)
            {
                battleType = (BattleConstants.BattleType)args[0];
            }
                
            object animationQueueDictionary = null; 

            if (args != null && args.Length > 1)
            {
                animationQueueDictionary = args[1];
            }

            bool showPowerUp = false;
            bool showResourceBar = false;
            bool showBonusCardIcons = false;
            bool showDeckSettings = true;
            bool canDismiss = false;

            // The three display flags apply only when all five positions are present. With three
            // or four arguments, positions 2 and 3 are ignored and every flag stays false.
            if (args != null && args.Length > 4)
            {
                showPowerUp = (bool)args[2];
                showResourceBar = (bool)args[3];
                showBonusCardIcons = (bool)args[4];
            }
            
            // canDismiss is always false and showDeckSettings always true for both battle scene
            // names, whatever the arguments.
            BattleSceneModel	battleModel = new BattleSceneModel(battleType, animationQueueDictionary, showPowerUp, showResourceBar, showBonusCardIcons, canDismiss, showDeckSettings);
            
            BattleSceneRequestModel battleSceneRequestModel = new BattleSceneRequestModel (sceneName, type, battleModel);
            return battleSceneRequestModel;
        }

        private BattlePrepSceneRequestModel BuildBattlePrepSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            // Needs at least three arguments, each unboxed to its exact type. A boxed int at
            // position 1 throws InvalidCastException, because it must be a boxed long.
            int mapModeId = (int)args[0];
            long	missionId = (long)args[1];
            BattleConstants.BattleType	battleType = (BattleConstants.BattleType)args[2];
            string preBattleAlertText = string.Empty;

            // The alert text is optional. A missing or null fourth argument leaves it as
            // string.Empty, not null.
            if (args.Length > 3 && args[3] != null)
            {
                preBattleAlertText = (string)args[3];
            }
            
            BattlePrepSceneModel sceneModel = new BattlePrepSceneModel(mapModeId, missionId, battleType, preBattleAlertText);
            // The request model is built from the scene name and scene model alone, with no
            // SceneRequestType argument.
            BattlePrepSceneRequestModel requestModel = new BattlePrepSceneRequestModel(sceneName, sceneModel);
            
            return requestModel;
        }

        private CardSummaryRequestModel BuildCardSummaryRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            // An empty but non-null array gets past this check, and then args[0] throws
            // IndexOutOfRangeException.
            if (args == null)
            {
                return null;
            }
            
            int characterToShow = 0;
            bool hasTootip = false;
            bool hasPowerup = false;
            bool showDeckHeader = false;
            bool showBonusCardIcons = true;
            bool enableNavButton = false;
            // Parsing the ToString form accepts a boxed int and a numeric string alike. For
            // example, 7 and "7" both give 7, and a value such as "abc" returns null.
            if(!int.TryParse(args[0].ToString(), out characterToShow))
            {
                return null;
            }
            List<long> characterList = new List<long>();
            IClassBoost classBoost = null;

            if (args.Length > 1)
            {
                // The as cast turns a non-null argument of another list type into null, which the
                // check below treats the same as an empty list.
                characterList = args[1] as List<long>;
            }

            if (args.Length > 2)
            {
                classBoost = args[2] as IClassBoost;
            }

            // An index of -1 with no characters keeps the list empty or null. Any other index with
            // no list shows the current deck's characters. The deck is chosen by the deck
            // service's own current index, not by characterToShow.
            if (characterToShow != -1 && characterList.IsNullOrEmpty())
            {
                // Indexes the gamer's deck list with the deck service's current index. An index
                // outside that list throws ArgumentOutOfRangeException.
                IGamerDeck deckToShow = _deckService.CloneDeck(_gamerService.GetCurrentGamerDecks()[_deckService.GetCurrentDeckIndex()]);

                characterList = deckToShow.Characters;
            }
            
            CardSummaryModel requestModel = new CardSummaryModel(characterList, characterToShow, classBoost, hasTootip, hasPowerup, showDeckHeader, enableNavButton, showBonusCardIcons);
            CardSummaryRequestModel cardSummaryRequestModel = new CardSummaryRequestModel(sceneName, type, requestModel);

            return cardSummaryRequestModel;
        }

        private PuzzleSceneRequestModel BuildPuzzleSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            bool showDeckAndPowerup = false;
            bool showGoToMap = false;
            bool showGoToWorld = false;
            bool showBonusCardIcons = true;
            bool showResourceBars = false;
            
            // Position 0 is unboxed to int and needs exactly a boxed int. Position 1 becomes null
            // if it is not a List<IGamerPuzzle>. The constructor takes the resource bar flag
            // before the bonus card icon flag, which is not the order the locals are declared in.
            PuzzleSceneModel requestModel = new PuzzleSceneModel((int)args[0], args[1] as List<IGamerPuzzle>, showDeckAndPowerup, showGoToMap, showGoToWorld, showResourceBars, showBonusCardIcons);
            PuzzleSceneRequestModel puzzleSceneRequestModel = new PuzzleSceneRequestModel(sceneName, type, requestModel);

            return puzzleSceneRequestModel;
        }

        private PvpMainSceneRequestModel BuildPvpMainSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            bool showPowerUp = true;
            bool showResourceBar = true;
            bool showGoToMap = false;
            bool showBonusCardIcons = true;
            bool showGoToWorld = false;
            
            // Fixed flags only: args is not read, so the PvP main scene always opens with the
            // power-up, resource bar and bonus card icons shown.
            PvpMainSceneModel requestModel = new PvpMainSceneModel(showPowerUp, showResourceBar, showGoToMap, showGoToWorld, showBonusCardIcons);
            PvpMainSceneRequestModel pvpMainSceneRequestModel = new PvpMainSceneRequestModel(sceneName, type, requestModel);

            return pvpMainSceneRequestModel;
        }
        
        private PvpPrizesSceneRequestModel BuildPvpPrizesSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            bool showPowerUp = false;
            bool showResourceBar = false;
            bool showGoToMap = false;
            bool showBonusCardIcons = true;
            bool showGoToWorld = false;
            
            // Args is ignored as well. The prizes scene differs from the main PvP scene only in
            // hiding the power-up and the resource bar.
            PvpPrizesSceneModel requestModel = new PvpPrizesSceneModel(showPowerUp, showResourceBar, showGoToMap, showGoToWorld, showBonusCardIcons);
            PvpPrizesSceneRequestModel pvpPrizesSceneRequestModel = new PvpPrizesSceneRequestModel(sceneName, type, requestModel);

            return pvpPrizesSceneRequestModel;
        }
        
        private SplashSceneRequestModel BuildSplashScreenRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            bool offerPromotionIfAvailable = false;

            if (args!=null && args.Length>0)
            {
                // Position 0 must be a boxed bool when present, otherwise the unboxing throws.
                offerPromotionIfAvailable = (bool)args[0];
            }
            
            SplashSceneModel requestModel = new SplashSceneModel(offerPromotionIfAvailable);
            SplashSceneRequestModel splashSceneRequestModel = new SplashSceneRequestModel(sceneName, type, requestModel);

            return splashSceneRequestModel;
        }
        private RestartSceneRequestModel BuildRestartScreenRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            RestartSceneModel requestModel = new RestartSceneModel();

            RestartSceneRequestModel restartSceneRequestModel = new RestartSceneRequestModel(sceneName, type, requestModel);
            return restartSceneRequestModel;
        }

        private QuestSceneRequestModel BuildQuestSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            var requestModel = new QuestSceneModel();
            // Without arguments the model keeps whatever start tab index QuestSceneModel sets by
            // default.
            if (!args.IsNullOrEmpty())
            {
                requestModel.startTabIdx = (int)args[0];
            }

            QuestSceneRequestModel questSceneRequestModel = new QuestSceneRequestModel(sceneName, type, requestModel);
            return questSceneRequestModel;
        }

        private SpireSceneRequestModel BuildSpireSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            SpireSceneModel requestModel = new SpireSceneModel();
            SpireSceneRequestModel spireSceneRequestModel = new SpireSceneRequestModel(sceneName, type, requestModel);
            return spireSceneRequestModel;
        }

        private GuildWarSceneRequestModel BuildGuildWarSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            GuildWarSceneModel requestModel = new GuildWarSceneModel();
            GuildWarSceneRequestModel guildWarSceneRequestModel = new GuildWarSceneRequestModel(sceneName, type, requestModel);
            return guildWarSceneRequestModel;
        }

        private GuildWarPrizesSceneRequestModel BuildGuildWarPrizesSceneRequestModel(string sceneName, SceneRequestType type, params object[] args)
        {
            bool showPowerUp = false;
            bool showResourceBar = false;
            bool showGoToMap = false;
            bool showBonusCardIcons = true;
            bool showGoToWorld = false;

            BridaFen.Pulse.Domain.GuildWarModule.Aggregates.IGuildWar guildWar = null;
            // The guild war is optional, and with no arguments the prizes model receives null.
            // When present, position 0 is cast directly, so an argument of another type throws.
            if (!args.IsNullOrEmpty())
            {
                guildWar = (BridaFen.Pulse.Domain.GuildWarModule.Aggregates.IGuildWar)args[0];
            }

            GuildWarPrizesSceneModel requestModel = new GuildWarPrizesSceneModel(guildWar, showPowerUp, showResourceBar, showGoToMap, showGoToWorld, showBonusCardIcons);
            GuildWarPrizesSceneRequestModel guildWarPrizesSceneRequestModel = new GuildWarPrizesSceneRequestModel(sceneName, type, requestModel);
            return guildWarPrizesSceneRequestModel;
        }

        #endregion
    }
}
