/*
 * Builds popup request models for the UI, mostly by passing the caller's arguments straight to an
 * injected popup factory. A few methods do some work first. Some turn character ids into profile
 * stats through the character service, and some fetch localized title and message strings. The
 * battle-in-progress error popup wraps its accept callback so that the world map service's current
 * world and region are set from the current gamer's stage before the caller's callback runs. All
 * collaborators come in through the constructor, which rejects any null, and the class keeps no
 * other state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Factories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Popups.MainMenu;
using BridaFen.Pulse.Presentation.Popups.News;
using BridaFen.Pulse.Presentation.Popups.Pvp;
using BridaFen.Pulse.Presentation.Popups.Purchase;
using BridaFen.Pulse.Presentation.Popups.Reward;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.MVP.Popups.Messages;
using BridaFen.GuildModule.Models;
using BridaFen.BridaFenLocalization;

namespace BridaFen.Pulse.App.Common.Repository
{
    /// <summary>
    /// Implements IPopupRequestRepository as a thin layer over IPopupRequestFactory. Each public
    /// method returns whatever PopupRequestModel the factory hands back, and this class only builds
    /// and returns those models.
    /// </summary>
    public class PopupRequestRepository : IPopupRequestRepository
    {
        /// <summary>
        /// Each of these seven collaborators is assigned only in the constructor and never
        /// reassigned in this class. The character service turns ids into profile stats for the
        /// card popups.
        /// </summary>
        private ICharacterService               _characterService;
        /// <summary>
        /// Receives every request this class builds; nearly every public method ends in a call to
        /// it.
        /// </summary>
        private IPopupRequestFactory            _popupFactory;
        /// <summary>
        /// Read only by the not-enough-funds and no-deck-of-size popups, which fetch their fixed
        /// title and message keys through it.
        /// </summary>
        private ILocalizationService            _localizationService;
        /// <summary>
        /// The world map, region and stage services are used only by SetupRegion, which the
        /// battle-in-progress accept action triggers.
        /// </summary>
        private IWorldMapService                _worldMapService;
        private IRegionService                  _regionService;
        private IStageService                   _stageService;
        /// <summary>
        /// Used for the ownership check in the list-based card details overload and to read the
        /// current gamer in SetupRegion.
        /// </summary>
        private IGamerService                   _gamerService;

        public PopupRequestRepository(
            ICharacterService characterService,
            IPopupRequestFactory popupFactory,
            ILocalizationService localizationService,
            IWorldMapService worldMapService,
            IRegionService regionService,
            IStageService stageService,
            IGamerService gamerService
        )
        {
            // Dependencies are checked in parameter order, and the first null one throws
            // ArgumentNullException before any field is assigned. No instance can exist with a
            // missing collaborator, so the methods below dereference the fields without checks.
            if (characterService == null)
            {
                throw new ArgumentNullException("characterService == null");
            }

            if (popupFactory == null)
            {
                throw new ArgumentNullException("popupFactory == null");
            }

            if (localizationService == null)
            {
                throw new ArgumentNullException("localizationService == null");
            }

            if (worldMapService == null)
            {
                throw new ArgumentNullException("worldMapService == null");
            }

            if (regionService == null)
            {
                throw new ArgumentNullException("regionService == null");
            }

            if (stageService == null)
            {
                throw new ArgumentNullException("stageService == null");
            }
            
            if (gamerService == null)
            {
                throw new ArgumentNullException("gamerService == null");
            }

            // The assignment order differs from the parameter order. That has no effect, because
            // no assignment reads another field.
            _popupFactory = popupFactory;
            _characterService = characterService;
            _localizationService = localizationService;
            _gamerService = gamerService;
            _worldMapService = worldMapService;
            _stageService = stageService;
            _regionService = regionService;
        }


        /// <summary>
        /// Forwarded unchanged. GetNoDeckOfSizePopup also builds its popup through this method, so
        /// a change here changes that popup too.
        /// </summary>
        public PopupRequestModel GetSimpleOKPopup(
            string popupName,
            string title,
            string message,
            MessageType popupType,
            Action buttonAction,
            Action onClose,
            bool showCloseButton
        )
        {
            return _popupFactory.GetSimpleOKPopup(popupName, title, message, popupType, buttonAction, onClose, showCloseButton);
        }
        
		/// <summary>
		/// Wraps one stats object and one skill level into one-element lists and opens at index 0,
		/// so the factory's list-based card view also serves a single card. For example, stats S
		/// with skill level 3 become cards [S], levels [3], start index 0.
		/// </summary>
		public PopupRequestModel GetCardDetailsPopup(string popupName, ICharacterProfileStats cardStats, int skillLevel, Action onClose = null, Action onLoadComplete = null)
		{
            List<ICharacterProfileStats> cardStatList = new List<ICharacterProfileStats>{ cardStats };
            List<int> skillLevels = new List<int>{ skillLevel };

            return _popupFactory.GetCardDetailsPopup(popupName, cardStatList, 0, skillLevels, onClose, onLoadComplete);
		}

		/// <summary>
		/// Resolves the id through the character service and delegates to the stats overload with
		/// skill level -1. Whatever the service returns becomes the only element of the card list.
		/// </summary>
		public PopupRequestModel GetCardDetailsPopup(string popupName, long characterId, Action onClose = null, Action onLoadComplete = null)
		{
			ICharacterProfileStats characterStats = _characterService.GetCharacterProfileStatsById(characterId);
            return GetCardDetailsPopup(popupName, characterStats, -1, onClose, onLoadComplete);
		}

		/// <summary>
		/// Builds the two lists for a paged card view in the order of the given ids, then passes
		/// the caller's cardIndex through unchanged. An empty id list yields two empty lists. A
		/// null list throws NullReferenceException at the Count check.
		/// </summary>
		public PopupRequestModel GetCardDetailsPopup(string popupName, List<long> characterIds, int cardIndex, IClassBoost classBoost, Action onClose, Action onLoadComplete)
		{
			List<ICharacterProfileStats> cardStatList = new List<ICharacterProfileStats>();
            List<int> skillLevels = new List<int>();

			for (int i = 0; i < characterIds.Count; i++)
			{
				ICharacterProfileStats characterStat = null;

				// Owned characters use the gamer's own stats with the class boost applied and
				// skill level -1. Characters the gamer does not own come from the service's
				// max-level character with skill level 5. For ids [10, 20] where only 10 is owned,
				// skillLevels becomes [-1, 5].
				if (_gamerService.GamerHasCharacter(characterIds[i]))
				{
					skillLevels.Add(-1);
                	characterStat = _characterService.GetCharacterProfileStatsById(characterIds[i], classBoost: classBoost);
				}
				else
				{
					skillLevels.Add(5);
                	characterStat = _characterService.GetMaxLevelCharacter(characterIds[i]);
				}

				// A null stats result is left out of cardStatList, while the skill level entry
				// added above for that id stays. The two lists therefore have equal length only
				// when every lookup returns stats.
				if (characterStat != null)
				{
					cardStatList.Add(characterStat);
				}
			}

            return _popupFactory.GetCardDetailsPopup(popupName, cardStatList, cardIndex, skillLevels, onClose, onLoadComplete);
		}

        /// <summary>
        /// Resolves all ids with one list call and forwards them together with the battle units.
        /// Unlike the overload above, there is no ownership check here, and the optional class
        /// boost goes to the factory rather than to the character service.
        /// </summary>
        public PopupRequestModel GetBattleCardDetailsPopup(
            string popupName,
            List<IBattleUnit> battleUnits,
            List<long> characterIds,
            int indexOfCard,
            Action onClose,
            Action onLoadComplete,
            IClassBoost battleClassBoost = null)
        {
            List<ICharacterProfileStats> cardStatList = _characterService.GetCharacterProfileListByIds(characterIds);
            return _popupFactory.GetBattleCardDetailsPopup(popupName, battleUnits, cardStatList, indexOfCard, onClose, onLoadComplete, battleClassBoost);
        }

        /// <summary>
        /// Looks up the stats by id and forwards them with the new-label flag; the reveal popup
        /// gets no skill level.
        /// </summary>
        public PopupRequestModel GetCardRevealPopup(
            string popupName,
            long characterId,
            bool showIsNewLabel,
            Action onClose = null,
            Action onLoadComplete = null)
        {
            ICharacterProfileStats stats = _characterService.GetCharacterProfileStatsById(characterId);
            return _popupFactory.GetCardRevealPopup(popupName, stats, showIsNewLabel, onClose, onLoadComplete);
        }

        /// <summary>
        /// This method only turns the id into stats; copies goes to the factory untouched.
        /// </summary>
        public PopupRequestModel GetCardFusionPopup(
            string popupName,
            long characterId,
            int copies,
            Action onClose = null,
            Action onLoadComplete = null
        )
        {
            ICharacterProfileStats stats = _characterService.GetCharacterProfileStatsById(characterId);
            return _popupFactory.GetCardFusionPopup(popupName, stats, copies, onClose, onLoadComplete);
        }

        /// <summary>
        /// The two ids are resolved by different service calls. The previous character goes through
        /// GetCharacterById and the new one through GetCharacterProfileStatsById, and both results
        /// are passed on typed as ICharacter.
        /// </summary>
        public PopupRequestModel GetCardEvolutionPopup(
            string popupName,
            long previousCharacterId,
            long newCharacterId,
            Action onClose = null,
            Action onLoadComplete = null
        )
        {
            ICharacter prevStats = _characterService.GetCharacterById(previousCharacterId);
            ICharacter newStats = _characterService.GetCharacterProfileStatsById(newCharacterId);
            return _popupFactory.GetCardEvolutionPopup(popupName, prevStats, newStats, onClose, onLoadComplete);
        }

        /// <summary>
        /// The caller's list of activated stat types is forwarded as is, next to the stats looked
        /// up by id.
        /// </summary>
        public PopupRequestModel GetCardVesselActivationPopup(
            string popupName,
            long characterId,
            List<CharacterConstants.StatsType> essencesActivated,
            Action onClose = null)
        {
            ICharacterProfileStats stats = _characterService.GetCharacterProfileStatsById(characterId);
            return _popupFactory.GetCardVesselActivationPopup(popupName, stats, essencesActivated, onClose);
        }

        /// <summary>
        /// Same id lookup as the single-vessel popup, but with no list of activated stat types.
        /// </summary>
        public PopupRequestModel GetFullVesselActivationPopup(
            string popupName,
            long characterId,
            Action onClose = null)
        {
            ICharacterProfileStats stats = _characterService.GetCharacterProfileStatsById(characterId);
            return _popupFactory.GetFullVesselActivationPopup(popupName, stats, onClose);
        }

        /// <summary>
        /// Profile stats are fetched by id but held and passed on as ICharacter.
        /// </summary>
        public PopupRequestModel GetCardAbsolutionPopup(
            string popupName,
            long characterId,
            Action onClose = null,
            Action onLoadComplete = null
        )
        {
            ICharacter stats = _characterService.GetCharacterProfileStatsById(characterId);
            return _popupFactory.GetCardAbsolutionPopup(popupName, stats, onClose, onLoadComplete);
        }

        /// <summary>
        /// From here on, most methods pass their arguments to the factory method of the same name
        /// and do nothing else. The comments below mark the ones that do more or that differ in
        /// shape.
        /// </summary>
        public PopupRequestModel GetDailyRewardPopup(
            string popupName,
            Action onClose = null
        )
        {
            return _popupFactory.GetDailyRewardPopup(popupName, onClose);
        }

        public PopupRequestModel GetMainMenuPopup(string popupName, MainMenuRadioMenuType menuType, Action onClose = null)
        {
            return _popupFactory.GetMainMenuPopup(popupName, menuType, onClose);
        }

        /// <summary>
        /// The battle service is handed to the factory by reference; this class calls nothing on
        /// it.
        /// </summary>
        public PopupRequestModel GetPauseMenuPopup(string popupName, IBattleService battleService, Action onQuit = null, Action onClose = null, Action onLoadComplete = null)
        {
            return _popupFactory.GetPauseMenuPopup(popupName, battleService, onQuit, onClose, onLoadComplete);
        }

        public PopupRequestModel GetBattleResultPopup(string popupName, BattleResultRequestData.Parameters parameters, Action onClose = null)
        {
            return _popupFactory.GetBattleResultPopup(popupName, parameters, onClose);
        }

        public PopupRequestModel GetPurchasePopup(string popupName, PurchasePopupRequestData.Parameters parameters, Action onClose = null)
        {
            return _popupFactory.GetPurchasePopup(popupName, parameters, onClose);
        }

        /// <summary>
        /// Title and message are looked up from fixed keys on every call. The resolved strings are
        /// fixed into the model when it is built, in the language active at that moment.
        /// </summary>
        public PopupRequestModel GetNotEnoughFundsPopUp(string popupName, Action buttonAction = null, Action onClose = null)
        {
            var title = _localizationService.GetStringForKey("loc_not_enough_funds_title");
            var message = _localizationService.GetStringForKey("loc_not_enough_funds_description");
            return _popupFactory.GetNotEnoughFundsPopUp(popupName, title, message, buttonAction, onClose);
        }

        /// <summary>
        /// Fetches its text from fixed keys and builds an information popup through
        /// GetSimpleOKPopup, with no button action and the close button shown.
        /// </summary>
        public PopupRequestModel GetNoDeckOfSizePopup(string popupName, int deckSize, Action onClose = null)
        {
            var title = _localizationService.GetStringForKey("loc_popup_no_deck_of_size_title");
            var message = _localizationService.GetStringForKey("loc_popup_no_deck_of_size_message");
            return GetSimpleOKPopup(popupName, title, message, MessageType.Information, null, onClose, true);
        }

        public PopupRequestModel GetStageInfoPopup(string popupName, IStageInfo stageInfo, Action onClose = null)
        {
            return _popupFactory.GetStageInfoPopup(popupName, stageInfo, onClose);
        }

        /// <summary>
        /// Title, message and both button labels are passed on exactly as given. Unlike the funds
        /// popup, nothing here goes through the localization service.
        /// </summary>
        public PopupRequestModel GetYesNoPopup(
            string popupName,
            string title = "",
            string message = "",
            Action onAccept = null,
            Action onCancel = null,
            MessageType type = MessageType.Information,
            string acceptButtonLabel = "loc_generic_accept",
            string cancelButtonLabel = "loc_generic_cancel"
        )
        {
            return _popupFactory.GetYesNoPopup(popupName, title, message, onAccept, onCancel, type, acceptButtonLabel, cancelButtonLabel);
        }

        public PopupRequestModel GetVesselInfoPopup(
            string popupName,
            int affinityRequirement,
            int classRequirement,
            int rarityRequirement,
            Action onClose = null)
        {
            return _popupFactory.GetVesselInfoPopup(popupName, affinityRequirement, classRequirement, rarityRequirement, onClose);
        }

        /// <summary>
        /// The delay, loading text and back-button action go to the factory unchanged.
        /// </summary>
        public PopupRequestModel GetLoadingPopup(
            string popupName, 
            float delay, 
            string loadingText,
            Action onBackButton,
            Action onClose)
        {
            return _popupFactory.GetLoadingPopup(popupName, delay, loadingText, onBackButton, onClose);
        }

        /// <summary>
        /// The character list and click callback go straight to the factory; closeOnCardClick and
        /// caller are not read here.
        /// </summary>
        public PopupRequestModel GetPlayerCollectionPopup(
            string popupName, List<ICharacterProfileStats> characterList, bool closeOnCardClick, string caller, Action<ICharacterProfileStats> onCardClick, Action onClose = null
        )
        {
            return _popupFactory.GetPlayerCollectionPopup(popupName, characterList, closeOnCardClick, caller, onCardClick, onClose);
        }

        /// <summary>
        /// Each details popup forwards a typed callback that hands the item back to the caller;
        /// this class does not invoke it.
        /// </summary>
        public PopupRequestModel GetCardBackDetailsPopup(string popupName, ICardBacks cardBack, Action<ICardBacks> equippedCardBackCallback, Action onClose = null)
        {
            return _popupFactory.GetCardBackDetailsPopup(popupName, cardBack, equippedCardBackCallback, onClose);
        }

        public PopupRequestModel GetRuneDetailsPopup(string popupName, IRuneProfile runeProfile, Action<IRuneProfile> unequippedRuneCallback, Action onClose = null)
        {
            return _popupFactory.GetRuneDetailsPopup(popupName, runeProfile, unequippedRuneCallback, onClose);
        }

        public PopupRequestModel GetEssenceDetailsPopup(string popupName, ISouls essence, Action onClose = null)
        {
            return _popupFactory.GetEssenceDetailsPopup(popupName, essence, onClose);
        }

        public PopupRequestModel GetNewsPopup(string popupName, NewsPopupRequestData.Parameters parameters, Action onClose = null)
        {
            return _popupFactory.GetNewsPopup(popupName, parameters, onClose);
        }

        public PopupRequestModel GetRuneSwapConfirmPopup(string popupName, ICharacter character, Action<ICharacter> onConfirm, Action onClose = null)
        {
            return _popupFactory.GetRuneSwapConfirmPopup(popupName, character, onConfirm, onClose);
        }

        public PopupRequestModel GetAssignNicknamePopup(string popupName, Action onClose = null)
        {
            return _popupFactory.GetAssignNicknamePopup(popupName, onClose);
        }

        public PopupRequestModel GetDialogPopup(string popupName, IDialog dialogModel, Action onClose = null)
        {
            return _popupFactory.GetDialogPopup(popupName, dialogModel, onClose);
        }

        /// <summary>
        /// Two outcome callbacks are forwarded, one of which receives the confirmed string. This
        /// class does not check the requested nickname.
        /// </summary>
        public PopupRequestModel GetConfirmNicknamePopup(string popupName, string requestedNickname, Action<string> onNickNameConfirmed, Action onNicknameRejected, Action onClose = null)
        {
            return _popupFactory.GetConfirmNicknamePopup(popupName, requestedNickname, onNickNameConfirmed, onNicknameRejected, onClose);
        }

        public PopupRequestModel GetRewardCutinPopup(string popupName, RewardsCutinPopupRequestData.Parameters parameters, Action onClose = null)
        {
            return _popupFactory.GetRewardCutinPopup(popupName, parameters, onClose);
        }

        public PopupRequestModel GetPvpSeasonResultPopup(string popupName, PvpSeasonResultPopupRequestData.Parameters parameters, Action onClose = null)
        {
            return _popupFactory.GetPvpSeasonResultPopup(popupName, parameters, onClose);
        }

        public PopupRequestModel GetRateGamePopup(string popupName, Action onClose = null)
        {
            return _popupFactory.GetRateGamePopup(popupName, onClose);
        }

        public PopupRequestModel GetCurrencyInfoPopup(string popupName, long itemId, Action onClose = null, Action onLoadComplete=null)
        {
            return _popupFactory.GetCurrencyInfoPopup(popupName, itemId, onClose, onLoadComplete);
        }

        /// <summary>
        /// The product type and item id are forwarded without any lookup against the bank
        /// constants.
        /// </summary>
        public PopupRequestModel GetCurrencyPurchasePopup(string popupName, BankConstants.ProductType productType, long itemId, Action onClose = null, Action onLoadComplete = null)
        {
            return _popupFactory.GetCurrencyPurchasePopup(popupName, productType, itemId, onClose, onLoadComplete);
        }

        /// <summary>
        /// The deck popups take the gamer deck object itself rather than an id, so no service
        /// lookup happens.
        /// </summary>
        public PopupRequestModel GetSkillPrepPopup(string popupName, IGamerDeck gamerDeck, bool shouldShowFooter, bool shouldShowHeader, Action onClose)
		{
            return _popupFactory.GetSkillPrepPopup(popupName, gamerDeck, shouldShowFooter, shouldShowHeader, onClose);
		}

		public PopupRequestModel GetDeckBalancePopup(string popupName, IGamerDeck gamerDeck, Action onClose)
		{
            return _popupFactory.GetDeckBalancePopup(popupName, gamerDeck, onClose);
		}

		public PopupRequestModel GetUnusedSkillPointsPopup(string popupName, Action onBattleButtonClicked, Action onDeckEditClicked)
		{
            return _popupFactory.GetUnusedSkillPointsPopup(popupName, onBattleButtonClicked, onDeckEditClicked);
		}

        /// <summary>
        /// Takes the same first five arguments as GetYesNoPopup but has no message type or custom
        /// button labels.
        /// </summary>
        public PopupRequestModel GetPurchaseConfirmationPopup(string popupName, string title = "", string message = "", Action onAccept = null, Action onCancel = null)
        {
            return _popupFactory.GetPurchaseConfirmationPopup(popupName, title, message, onAccept, onCancel);
        }

        /// <summary>
        /// The caller's onAccept is wrapped, not passed directly. The null check runs when the
        /// accept action fires, not when the model is built. With a null onAccept, accepting does
        /// nothing and SetupRegion does not run. onClose is passed through unwrapped.
        /// </summary>
        public PopupRequestModel GetBattleInProgressErrorPopup(Action onAccept, Action onClose)
		{
            return _popupFactory.GetBattleInProgressErrorPopup(()=>
            {
                if(onAccept !=null){
                    // Runs before the callback so that onAccept finds the world map pointed at the
                    // gamer's current stage.
                    SetupRegion();
                    onAccept();
                }
            },onClose);
		}
        
		/// <summary>
		/// Points the world map service at the world and region of the current gamer's stage. It
		/// reads the gamer and resolves the stage from the gamer's stage id. It then lists that
		/// world's regions at the map's current difficulty and sets CurrentWorld and CurrentRegion
		/// from them.
		/// </summary>
		private void SetupRegion()
        {
            var currentPlayer = _gamerService.GetCurrentGamer();
            var stage = _stageService.GetStageModelById(currentPlayer.Stage.StageId);
            // WorldId is cast to int for the region lookup, while CurrentWorld below takes it
            // without a cast.
            var regions  = _regionService.GetRegionsForAWorld((int)stage.WorldId, _worldMapService.CurrentDifficulty);
			
            _worldMapService.CurrentWorld = stage.WorldId;
            // FirstOrDefault gives null when no region matches the stage's RegionId, and the as
            // cast gives null when the match is not a GamerRegion. In either case CurrentRegion
            // ends up null while CurrentWorld has still been set.
            _worldMapService.CurrentRegion = regions.FirstOrDefault(r=> r.RegionId == stage.RegionId) as GamerRegion;
		}
        

        /// <summary>
        /// The congratulation popups take no popup name; the factory receives only the two
        /// callbacks.
        /// </summary>
        public PopupRequestModel GetBundlePurchaseCongratsPopup(Action buttonAction, Action onClose)
        {
            return _popupFactory.GetBundlePurchaseCongratsPopup(buttonAction, onClose);
        }

        public PopupRequestModel GetShopItemPurchaseCongratsPopup(Action buttonAction, Action onClose)
        {
            return _popupFactory.GetShopItemPurchaseCongratsPopup(buttonAction, onClose);
        }

        public PopupRequestModel GetShopBundleDetailPopup(string popupName, ShopBundleDetailRequestData.Parameters parameters, Action onClose = null)
        {
            return _popupFactory.GetShopBundleDetailPopup(popupName, parameters, onClose);
        }

        /// <summary>
        /// The shop popup takes a blocker type instead of a popup name, and both are forwarded
        /// unchanged.
        /// </summary>
        public PopupRequestModel GetShopPopupModel(ShopPopupRequestData.Parameters parameters, Action onClose, BlockerType blockerType)
        {
            return _popupFactory.GetShopPopupModel(parameters, onClose, blockerType);
        }

        /// <summary>
        /// The shop item is handed to the factory as is, with no price or funds check in this
        /// class.
        /// </summary>
        public PopupRequestModel GetShopItemPurchaseConfirmationPopup(ShopPopupShopItemData item, Action onAccept, Action onCancel)
        {
            return _popupFactory.GetShopItemPurchaseConfirmationPopup(item, onAccept, onCancel);
        }


        /// <summary>
        /// The accept callback receives an int from the popup; this class only forwards it.
        /// </summary>
        public PopupRequestModel GetSkillTrainPopup(string popupName, ICharacterProfileStats character, Action<int> onAccept, Action onCancel)
        {
            return _popupFactory.GetSkillTrainPopup(popupName, character, onAccept, onCancel);
        }

        public PopupRequestModel GetFusionTrainPopup(string popupName, ICharacterProfileStats character, Action<int> onAccept, Action onCancel)
        {
            return _popupFactory.GetFusionTrainPopup(popupName, character, onAccept, onCancel);
        }

        /// <summary>
        /// Like the fusion popup, this turns the id into stats and passes the copies count along.
        /// </summary>
        public PopupRequestModel GetSkillTrainCutin(string popupName, long characterId, int copies, Action onClose)
        {
            ICharacterProfileStats stats = _characterService.GetCharacterProfileStatsById(characterId);
            return _popupFactory.GetSkillTrainCutin(popupName, stats, copies, onClose);
        }


        /// <summary>
        /// Takes no popup name; title and message are used as given.
        /// </summary>
        public PopupRequestModel GetSimpleDecisionPopup(string title, string message, Action onAccept, Action onCancel)
        {
            return _popupFactory.GetSimpleDecisionPopup(title, message, onAccept, onCancel);
        }


        /// <summary>
        /// The scroller setter and grid controller are passed by reference, along with the
        /// preselected index.
        /// </summary>
        public PopupRequestModel GetGridSelectionPopup(string popupName, string title, string noButtonText, string yesButtonText, 
            EnhancedScrollerDynamicPropertySetter scrollerPropSetter, GridSelectionController gridSelectionController, 
            Action<int> onAccept, Action onCancel, int selectedIdx)
        {
            return _popupFactory.GetGridSelectionPopup(popupName, title, noButtonText, yesButtonText, scrollerPropSetter,  gridSelectionController, onAccept, onCancel, selectedIdx);
        }

        /// <summary>
        /// The guild member popups forward the member, the permission object and one callback per
        /// action. No permission check is made in this class.
        /// </summary>
        public PopupRequestModel GetGuildMemberPopup(IGuildMember member, IPermission permission, Action<IGuildMember> onPromote, Action<IGuildMember> onDemote, Action<IGuildMember> onKick, Action onAccept, Action onCancel){
            return _popupFactory.GetGuildMemberPopup(member, permission, onPromote, onDemote, onKick, onAccept, onCancel);
        }
        public PopupRequestModel GetGuildPendingMemberPopup(IGuildMember member, IPermission permission,  Action<IGuildMember> onAccept, Action<IGuildMember> onDecline){
            return _popupFactory.GetGuildPendingMemberPopup(member, permission, onAccept, onDecline);
        }
        /// <summary>
        /// Only the guild id is passed; this class resolves no guild data.
        /// </summary>
        public PopupRequestModel GetGuildInfoPopup(string popupName, long guildId, Action onAccept, Action onCancel){
            return _popupFactory.GetGuildInfoPopup(popupName, guildId, onAccept, onCancel);
        }

        /// <summary>
        /// The current language and the array of available languages go to the factory unchanged.
        /// </summary>
        public PopupRequestModel GetLanguagePickerPopup(string popupName, BridaFenLocalizationDefinition.Language currentLanguage, BridaFenLocalizationDefinition.Language[] availableLanguages)
        {
            return _popupFactory.GetLanguagePickerPopup(popupName, currentLanguage, availableLanguages);
        }

        public PopupRequestModel GetRestartAppPopup(string popupName, string title, string description)
        {
            return _popupFactory.GetRestartAppPopup(popupName, title, description);
        }

        /// <summary>
        /// The descriptor array is forwarded as given, with no copying or filtering.
        /// </summary>
        public PopupRequestModel GetActiveSkillDescriptorsPopupData(string popupName, IActiveSkillDescriptors[] descriptors, Action onClose = null)
        {
            return _popupFactory.GetActiveSkillDescriptorsPopupData(popupName, descriptors, onClose);
        }

        public PopupRequestModel GetResearchTreeUnlockHintPopup(string title, string message)
        {
            return _popupFactory.GetResearchTreeUnlockHintPopup(title, message);
        }

        public PopupRequestModel GetStandardHelpPopup(string popupName, IHelpContents contents)
        {
            return _popupFactory.GetStandardHelpPopup(popupName, contents);
        }

        /// <summary>
        /// The chosen player id comes back through onAccept as a long; both callbacks are forwarded
        /// unchanged.
        /// </summary>
        public PopupRequestModel GetPlayerSelectPopup(Action<long> onAccept, Action onCancel)
        {
            return _popupFactory.GetPlayerSelectPopup(onAccept, onCancel);
        }
    }

}
