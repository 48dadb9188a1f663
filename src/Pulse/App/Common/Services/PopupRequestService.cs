/*
 * Builds popup request models by forwarding each call to the injected repository, which creates
 * the PopupRequestModel. Several methods first wrap their arguments in a typed parameter object
 * before forwarding: battle result, purchase, news, reward cut-in, PvP season result and shop. The
 * only state is the loading-system flag set through UseDefaultLoadingSystem. While it is true (the
 * default), models come back exactly as the repository built them. Once it is false, the simple OK
 * popup takes its priority from the highPriority argument, and the error, loading and
 * battle-in-progress popups are always marked high priority. The flag is read only when a model is
 * requested, so models returned earlier keep their priority.
 */
using System;
using System.Collections.Generic;
using BridaFen.GuildModule.Models;
using BridaFen.BridaFenLocalization;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Common.Repository;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Popups.MainMenu;
using BridaFen.Pulse.Presentation.Popups.News;
using BridaFen.Pulse.Presentation.Popups.Pvp;
using BridaFen.Pulse.Presentation.Popups.Purchase;
using BridaFen.Pulse.Presentation.Popups.Reward;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Presentation.Views.Utils;
using CharacterStats = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType;

namespace BridaFen.Pulse.App.Common.Services
{
    public class PopupRequestService : IPopupRequestService
    {
        /// <summary>
        /// Assigned only in the constructor, which rejects null, so every getter can delegate to it
        /// without checking.
        /// </summary>
        private IPopupRequestRepository _popupRequestRepository;
        /// <summary>
        /// Defaults to true, which keeps the repository's priority. Only the simple OK, error,
        /// loading and battle-in-progress getters read it.
        /// </summary>
        private bool usingDeafultLoadingSystem = true;

        public PopupRequestService(IPopupRequestRepository popupRequestRepository)
        {
            // Fails at construction so that no getter can later reach a null repository. The
            // string given becomes the exception's parameter name.
            if (popupRequestRepository == null)
            {
                throw new ArgumentNullException("IPopupRequestRepository == null");
            }

            _popupRequestRepository = popupRequestRepository;
        }

        /// <summary>
        /// Affects only the models requested after the call.
        /// </summary>
        public void UseDefaultLoadingSystem(bool usingDefaultLoadingSystem)
        {
            this.usingDeafultLoadingSystem = usingDefaultLoadingSystem;
        }

        /// <summary>
        /// Always requests an Information-type popup. highPriority matters only when the default
        /// loading system is off: with the flag false and highPriority false, IsHighPriority ends
        /// up false whatever the repository set.
        /// </summary>
        public PopupRequestModel GetSimpleOKPopup(string popupName, string title = "", string message = "", Action buttonAction = null,
            Action onClose = null, bool showCloseButton = true, bool highPriority = true)
        {
            var model = _popupRequestRepository.GetSimpleOKPopup(popupName, title, message,
                MessageType.Information, buttonAction, onClose, showCloseButton);

            if (!usingDeafultLoadingSystem)
            {
                model.IsHighPriority = highPriority;
            }

            return model;
        }

        /// <summary>
        /// The caller's onClose is passed in the repository's button-action slot, the close slot
        /// receives null and showCloseButton is false, so the callback is wired to the OK button
        /// and no close button is requested.
        /// </summary>
        public PopupRequestModel GetSimpleOKErrorPopup(string popupName, string title = "", string message = "", Action onClose = null)
        {
            var model = _popupRequestRepository.GetSimpleOKPopup(popupName, title, message, MessageType.Error, onClose, null, false);

            // Unlike the simple OK popup, no argument controls this: an error popup is always high
            // priority once the default loading system is off.
            if (!usingDeafultLoadingSystem)
            {
                model.IsHighPriority = true;
            }

            return model;
        }

        public PopupRequestModel GetCardDetailsPopup(string popupName, long characterId, Action onClose = null, Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetCardDetailsPopup(popupName, characterId, onClose, onLoadComplete);
        }

        /// <summary>
        /// The repository overload takes skillLevel before the callbacks, so the arguments are
        /// reordered here. skillLevel is -1 when the caller omits it.
        /// </summary>
        public PopupRequestModel GetCardDetailsPopup(string popupName, ICharacterProfileStats cardStats, Action onClose = null,
            Action onLoadComplete = null, int skillLevel = -1)
        {
            return _popupRequestRepository.GetCardDetailsPopup(popupName, cardStats, skillLevel, onClose, onLoadComplete);
        }

        /// <summary>
        /// The units and the character ids arrive as separate lists together with one card index.
        /// battleClassBoost stays null when omitted.
        /// </summary>
        public PopupRequestModel GetBattleCardDetailsPopup(string popupName, List<IBattleUnit> battleUnit, List<long> characterIds, int indexOfCard,
            Action onClose = null, Action onLoadComplete = null, IClassBoost battleClassBoost = null)
        {
            return _popupRequestRepository.GetBattleCardDetailsPopup(popupName, battleUnit, characterIds, indexOfCard, onClose, onLoadComplete, battleClassBoost);
        }

        public PopupRequestModel GetCardRevealPopup(string popupName, long characterId, bool showIsNewLabel, Action onClose = null,
            Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetCardRevealPopup(popupName, characterId, showIsNewLabel, onClose, onLoadComplete);
        }

        public PopupRequestModel GetCardFusionPopup(string popupName, long characterId, int copies, Action onClose = null,
            Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetCardFusionPopup(popupName, characterId, copies, onClose, onLoadComplete);
        }

        public PopupRequestModel GetDailyRewardPopup(string popupName, Action onClose = null)
        {
            return _popupRequestRepository.GetDailyRewardPopup(popupName, onClose);
        }

        public PopupRequestModel GetMainMenuPopup(string popupName, MainMenuRadioMenuType menuType, Action onClose = null)
        {
            return _popupRequestRepository.GetMainMenuPopup(popupName, menuType, onClose);
        }

        public PopupRequestModel GetPauseMenuPopup(string popupName, IBattleService battleService, Action onQuit = null, Action onClose = null, Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetPauseMenuPopup(popupName, battleService,
                onQuit, onClose, onLoadComplete);
        }

        /// <summary>
        /// The stage events are wrapped in the same BattleResultRequestData.Parameters type that
        /// the PvP overload builds, so both overloads reach one repository method.
        /// </summary>
        public PopupRequestModel GetBattleResultPopup(string popupName, IStageEvent[] events, Action onClose = null)
        {
            BattleResultRequestData.Parameters _popupParameters = new BattleResultRequestData.Parameters(events);
            return _popupRequestRepository.GetBattleResultPopup(popupName, _popupParameters, onClose);
        }

        /// <summary>
        /// deckPowerState may stay null. It goes into the parameters alongside the PvP end result.
        /// </summary>
        public PopupRequestModel GetBattleResultPopup(string popupName, IPvpEndResult pvpEndResult, DeckPowerState deckPowerState = null, Action onClose = null)
        {
            var parameters = new BattleResultRequestData.Parameters(pvpEndResult, deckPowerState);
            return _popupRequestRepository.GetBattleResultPopup(popupName, parameters, onClose);
        }

        /// <summary>
        /// onSuccess and onCancel travel inside the purchase parameters, while onClose is passed to
        /// the repository as its own argument.
        /// </summary>
        public PopupRequestModel GetPurchasePopup(string popupName, UIPurchaseInfo purchaseInfo, Action onSuccess = null,
            Action onCancel = null, Action onClose = null)
        {
            var popupParameters = new PurchasePopupRequestData.Parameters(purchaseInfo, onSuccess, onCancel);
            return _popupRequestRepository.GetPurchasePopup(popupName, popupParameters, onClose);
        }

        public PopupRequestModel GetNotEnoughFundsPopUp(string popupName, Action buttonAction = null, Action onClose = null)
        {
            return _popupRequestRepository.GetNotEnoughFundsPopUp(popupName, buttonAction, onClose);
        }

        public PopupRequestModel GetNoDeckOfSizePopup(string popupName, int deckSize, Action onClose = null)
        {
            return _popupRequestRepository.GetNoDeckOfSizePopup(popupName, deckSize, onClose);
		}

		public PopupRequestModel GetStageInfoPopup(string popupName, IStageInfo stageInfo, Action onClose = null)
		{
			return _popupRequestRepository.GetStageInfoPopup(popupName, stageInfo, onClose);
		}

		/// <summary>
		/// The label arguments default to fixed strings that are forwarded as given. type defaults
		/// to Information.
		/// </summary>
		public PopupRequestModel GetYesNoPopup(string popupName, string title = "", string message = "", Action onAccept = null, Action onCancel = null,
            MessageType type = MessageType.Information, string acceptButtonLabel="loc_generic_accept", string cancelButtonLabel = "loc_generic_cancel")
        {
            return _popupRequestRepository.GetYesNoPopup(popupName, title, message, onAccept, onCancel, type, 
                acceptButtonLabel, cancelButtonLabel);
        }

        public PopupRequestModel GetCardEvolutionPopup(string popupName, long previousCharacterId, long newCharacterId,
            Action onClose = null, Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetCardEvolutionPopup(popupName, previousCharacterId, newCharacterId, onClose,
                onLoadComplete);
        }

        public PopupRequestModel GetCardAbsolutionPopup(string popupName, long characterId, Action onClose = null,
            Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetCardAbsolutionPopup(popupName, characterId, onClose, onLoadComplete);
        }

        public PopupRequestModel GetCardVesselActivationPopup(string popupName, long characterId,
            List<CharacterStats> essencesActivated, Action onClose = null)
        {
            return _popupRequestRepository.GetCardVesselActivationPopup(popupName, characterId, essencesActivated, onClose);
        }

        public PopupRequestModel GetFullVesselActivationPopup(string popupName, long characterId, Action onClose = null)
        {
            return _popupRequestRepository.GetFullVesselActivationPopup(popupName, characterId, onClose);
        }

        public PopupRequestModel GetVesselInfoPopup(string popupName, int affinityRequirement, int classRequirement, int rarityRequirement, Action onClose = null)
        {
            return _popupRequestRepository.GetVesselInfoPopup(popupName, affinityRequirement, classRequirement, rarityRequirement, onClose);
        }

        /// <summary>
        /// delay and the optional loading text are forwarded unchanged.
        /// </summary>
        public PopupRequestModel GetLoadingPopup(string popupName, float delay, string loadingText = null, Action onBackButton = null,
            Action onClose = null)
        {
            var model = _popupRequestRepository.GetLoadingPopup(popupName, delay, loadingText, onBackButton, onClose);

            // The flag alone decides this override; the caller has no argument for it.
            if (!usingDeafultLoadingSystem)
            {
                model.IsHighPriority = true;
            }

            return model;
        }

        /// <summary>
        /// closeOnCardClick, caller and the typed card-click callback are forwarded unchanged. Only
        /// onClose is optional.
        /// </summary>
        public PopupRequestModel GetPlayerCollectionPopup(string popupName, List<ICharacterProfileStats> characterList,
            bool closeOnCardClick, string caller, Action<ICharacterProfileStats> onCardClick, Action onClose = null)
        {
            return _popupRequestRepository.GetPlayerCollectionPopup(popupName, characterList, closeOnCardClick, caller,
                onCardClick, onClose);
        }

        public PopupRequestModel GetCardBackDetailsPopup(string popupName, ICardBacks cardBack,
            Action<ICardBacks> equippedCardBackCallback, Action onClose = null)
        {
            return _popupRequestRepository.GetCardBackDetailsPopup(popupName, cardBack, equippedCardBackCallback, onClose);
        }

        public PopupRequestModel GetRuneDetailsPopup(string popupName, IRuneProfile runeProfile,
            Action<IRuneProfile> unequippedRuneCallback, Action onClose = null)
        {
            return _popupRequestRepository.GetRuneDetailsPopup(popupName, runeProfile, unequippedRuneCallback, onClose);
        }

        public PopupRequestModel GetEssenceDetailsPopup(string popupName, ISouls essence,
            Action onClose = null)
        {
            return _popupRequestRepository.GetEssenceDetailsPopup(popupName, essence, onClose);
        }

        /// <summary>
        /// The news item is wrapped in NewsPopupRequestData.Parameters before forwarding, with
        /// onClose kept separate.
        /// </summary>
        public PopupRequestModel GetNewsPopup(string popupName, IGamerNews news, Action onClose = null)
        {
            var popupParameters = new NewsPopupRequestData.Parameters(news);
            return _popupRequestRepository.GetNewsPopup(popupName, popupParameters, onClose);
        }

        public PopupRequestModel GetRuneSwapConfirmPopup(string popupName, ICharacter character, Action<ICharacter> onConfirm,
            Action onClose = null)
        {
            return _popupRequestRepository.GetRuneSwapConfirmPopup(popupName, character, onConfirm, onClose);
        }

        public PopupRequestModel GetDialogPopup(string popupName, IDialog dialogModel, Action onClose = null)
        {
            return _popupRequestRepository.GetDialogPopup(popupName, dialogModel, onClose);
        }

        public PopupRequestModel GetAssignNicknamePopup(string popupName, Action onClose = null)
        {
            return _popupRequestRepository.GetAssignNicknamePopup(popupName, onClose);
        }

        public PopupRequestModel GetConfirmNicknamePopup(string popupName, string requestedNickname, Action<string> onNickNameConfirmed,
            Action onNicknameRejected, Action onClose = null)
        {
            return _popupRequestRepository.GetConfirmNicknamePopup(popupName, requestedNickname, onNickNameConfirmed, onNicknameRejected, onClose);
        }

        /// <summary>
        /// The title is set on the parameters after they are built. With the default, SetTitle
        /// receives null.
        /// </summary>
        public PopupRequestModel GetRewardCutinPopup(string popupName, IRewardResult[] rewardResults, string title = null, Action onClose = null)
        {
            var popupParameters = new RewardsCutinPopupRequestData.Parameters(rewardResults);
            popupParameters.SetTitle(title);
            return _popupRequestRepository.GetRewardCutinPopup(popupName, popupParameters, onClose);
        }

        /// <summary>
        /// Each reward cut-in overload builds the same RewardsCutinPopupRequestData.Parameters type
        /// from a different source: reward results, reward descriptions with PvE and PvP event
        /// data, gifts, rewards, or research effects. All of them reach one repository method.
        /// </summary>
        public PopupRequestModel GetRewardCutinPopup(string popupName, IRewardDescription[] rewardsDescription, IEventReward pveEventReward, IPvpSeason pvpEventReward, 
            Action onClose = null)
        {
            var popupParameters = new RewardsCutinPopupRequestData.Parameters(rewardsDescription, pveEventReward, pvpEventReward);
            return _popupRequestRepository.GetRewardCutinPopup(popupName, popupParameters, onClose);
        }

        public PopupRequestModel GetRewardCutinPopup(string popupName, IGamerGift[] gifts, Action onClose = null)
        {
            var popupParameters = new RewardsCutinPopupRequestData.Parameters(gifts);
            return _popupRequestRepository.GetRewardCutinPopup(popupName, popupParameters, onClose);
        }

        public PopupRequestModel GetRewardCutinPopup(string popupName, IReward[] rewardsModel, Action onClose = null)
        {
            var popupParameters = new RewardsCutinPopupRequestData.Parameters(rewardsModel);
            return _popupRequestRepository.GetRewardCutinPopup(popupName, popupParameters, onClose);
        }

        /// <summary>
        /// The effect types and their int parameters are passed as two separate arrays. Nothing
        /// here checks that their lengths match.
        /// </summary>
        public PopupRequestModel GetRewardCutinPopup(string popupName, ResearchConstants.EffectType[] reserachEffectsType, int[] researchEffectParams,
            Action onClose = null)
        {
            var popupParameters = new RewardsCutinPopupRequestData.Parameters(reserachEffectsType, researchEffectParams);
            return _popupRequestRepository.GetRewardCutinPopup(popupName, popupParameters, onClose);
        }

        /// <summary>
        /// The season result is wrapped in its own parameter object, with onClose forwarded
        /// separately.
        /// </summary>
        public PopupRequestModel GetPvpSeasonResultPopup(string popupName, IPvpSeasonResult pvpSeasonResult, Action onClose = null)
        {
            var popupParameters = new PvpSeasonResultPopupRequestData.Parameters(pvpSeasonResult);
            return _popupRequestRepository.GetPvpSeasonResultPopup(popupName, popupParameters, onClose);
        }

        public PopupRequestModel GetRateGamePopup(string popupName, Action onClose = null)
        {
            return _popupRequestRepository.GetRateGamePopup(popupName, onClose);
        }

        public PopupRequestModel GetCurrencyInfoPopup(string popupName, long itemId, Action onClose = null, Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetCurrencyInfoPopup(popupName, itemId, onClose, onLoadComplete);
        }

        public PopupRequestModel GetCurrencyPurchasePopup(string popupName, BankConstants.ProductType productType, long itemId, Action onClose = null, Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetCurrencyPurchasePopup(popupName, productType, itemId, onClose, onLoadComplete);
        }

        public PopupRequestModel GetSkillPrepPopup(string popupName, IGamerDeck gamerDeck, bool shouldShowFooter,bool shouldShowHeader, Action onClose = null)
        {
            return _popupRequestRepository.GetSkillPrepPopup(popupName, gamerDeck, shouldShowFooter, shouldShowHeader, onClose);
        }

        public PopupRequestModel GetDeckBalancePopup(string popupName, IGamerDeck gamerDeck, Action onClose = null)
        {
            return _popupRequestRepository.GetDeckBalancePopup(popupName, gamerDeck, onClose);
        }

        public PopupRequestModel GetUnusedSkillPointsPopup(string popupName, Action onBattleButtonClicked = null, Action onDeckEditClicked = null)
        {
            return _popupRequestRepository.GetUnusedSkillPointsPopup(popupName, onBattleButtonClicked, onDeckEditClicked);
        }

        public PopupRequestModel GetPurchaseConfirmationPopup(string popupName, string title = "", string message = "", Action onAccept = null,
            Action onCancel = null)
        {
            return _popupRequestRepository.GetPurchaseConfirmationPopup(popupName, title, message, onAccept, onCancel);
        }

        /// <summary>
        /// The repository call takes no popup name. As with the error popup, high priority is
        /// forced once the default loading system is off.
        /// </summary>
        public PopupRequestModel GetBattleInProgressErrorPopup(Action onAccept, Action onClose = null)
        {
            var model = _popupRequestRepository.GetBattleInProgressErrorPopup(onAccept, onClose);

            // Same flag-driven override as the loading and error popups.
            if (!usingDeafultLoadingSystem)
            {
                model.IsHighPriority = true;
            }

            return model;
        }

        /// <summary>
        /// Neither congrats getter takes a popup name; both forward only their two optional
        /// callbacks.
        /// </summary>
        public PopupRequestModel GetBundlePurchaseCongratsPopup(Action buttonAction = null, Action onClose = null)
        {
            return _popupRequestRepository.GetBundlePurchaseCongratsPopup(buttonAction, onClose);
        }

        public PopupRequestModel GetShopItemPurchaseCongratsPopup(Action buttonAction = null, Action onClose = null)
        {
            return _popupRequestRepository.GetShopItemPurchaseCongratsPopup(buttonAction, onClose);
        }

        /// <summary>
        /// onClose is stored inside the bundle parameters and the repository's own close argument
        /// receives null, so the close callback is delivered only through the parameters.
        /// </summary>
        public PopupRequestModel GetShopBundleDetailPopup(string popupName, IGamerBundleCampaign bundleCampaign, Action onClose = null)
        {
            var parameters = new ShopBundleDetailRequestData.Parameters(bundleCampaign, onClose);
            return _popupRequestRepository.GetShopBundleDetailPopup(popupName, parameters, null);
        }

        /// <summary>
        /// Follows the bundle-detail pattern: onClose goes inside the shop parameters and null goes
        /// to the repository's close slot. No popup name is taken, and blockerType defaults to
        /// None.
        /// </summary>
        public PopupRequestModel GetShopPopupModel(ShopPopupRequestData.RequestType requestType,
            Action onClose = null, BlockerType blockerType = BlockerType.None)
        {
            var parameters = new ShopPopupRequestData.Parameters(requestType, onClose);
            return _popupRequestRepository.GetShopPopupModel(parameters, null, blockerType);
        }

        /// <summary>
        /// Takes no popup name. Both callbacks are required parameters, although callers may still
        /// pass null.
        /// </summary>
        public PopupRequestModel GetShopItemPurchaseConfirmationPopup(ShopPopupShopItemData item, Action onAccept, Action onCancel)
        {
            return _popupRequestRepository.GetShopItemPurchaseConfirmationPopup(item, onAccept, onCancel);
        }

        /// <summary>
        /// The skill and fusion train popups both take an accept callback typed with an int. Both
        /// callbacks default to null.
        /// </summary>
        public PopupRequestModel GetSkillTrainPopup(string popupName, ICharacterProfileStats character, Action<int> onAccept = null, Action onCancel = null)
        {
            return _popupRequestRepository.GetSkillTrainPopup(popupName, character, onAccept, onCancel);
        }

        public PopupRequestModel GetFusionTrainPopup(string popupName, ICharacterProfileStats character, Action<int> onAccept = null, Action onCancel = null)
        {
            return _popupRequestRepository.GetFusionTrainPopup(popupName, character, onAccept, onCancel);
        }

        public PopupRequestModel GetSkillTrainCutin(string popupName, long characterId, int copies, Action onClose = null)
        {
            return _popupRequestRepository.GetSkillTrainCutin(popupName, characterId, copies, onClose);
        }

        /// <summary>
        /// Takes only title, message and callbacks, with no popup name. onCancel is optional.
        /// </summary>
        public PopupRequestModel GetSimpleDecisionPopup(string title, string message, Action onAccept, Action onCancel = null)
        {
            return _popupRequestRepository.GetSimpleDecisionPopup(title, message, onAccept, onCancel);
        }

        /// <summary>
        /// All nine arguments, including the scroller property setter, the grid controller and the
        /// initially selected index, are forwarded unchanged.
        /// </summary>
        public PopupRequestModel GetGridSelectionPopup(string popupName, string title, string noButtonText, string yesButtonText,
            EnhancedScrollerDynamicPropertySetter scrollerPropSetter, GridSelectionController gridSelectionController, Action<int> onAccept,
            Action onCancel, int selectedIdx)
        {
            return _popupRequestRepository.GetGridSelectionPopup(popupName, title, noButtonText, yesButtonText, scrollerPropSetter, gridSelectionController,
                onAccept, onCancel, selectedIdx);
        }

        /// <summary>
        /// The guild member popups take no popup name. The per-member actions are typed to receive
        /// the IGuildMember.
        /// </summary>
        public PopupRequestModel GetGuildMemberPopup(IGuildMember member, IPermission permission, Action<IGuildMember> onPromote,
            Action<IGuildMember> onDemote, Action<IGuildMember> onKick, Action onAccept, Action onCancel)
        {
            return _popupRequestRepository.GetGuildMemberPopup(member, permission, onPromote, onDemote, onKick, onAccept, onCancel);
        }

        public PopupRequestModel GetGuildPendingMemberPopup(IGuildMember member, IPermission permission, Action<IGuildMember> onAccept,
            Action<IGuildMember> onDecline)
        {
            return _popupRequestRepository.GetGuildPendingMemberPopup(member, permission, onAccept, onDecline);
        }

        public PopupRequestModel GetGuildInfoPopup(string popupName, long guildId, Action onAccept, Action onCancel = null)
        {
            return _popupRequestRepository.GetGuildInfoPopup(popupName, guildId, onAccept, onCancel);
        }

        /// <summary>
        /// availableLanguages is a params array, so callers can list languages inline. When none
        /// are listed, it arrives as an empty array.
        /// </summary>
        public PopupRequestModel GetLanguagePickerPopup(string popupName, BridaFenLocalizationDefinition.Language currentLanguage,
            params BridaFenLocalizationDefinition.Language[] availableLanguages)
        {
            return _popupRequestRepository.GetLanguagePickerPopup(popupName, currentLanguage, availableLanguages);
        }

        public PopupRequestModel GetRestartAppPopup(string popupName, string title, string description)
        {
            return _popupRequestRepository.GetRestartAppPopup(popupName, title, description);
        }

        /// <summary>
        /// onClose is forwarded to the repository with the request.
        /// </summary>
        public PopupRequestModel GetActiveSkillDescriptorsPopupData(string popupName, IActiveSkillDescriptors[] descriptors,
            Action onClose = null)
        {
            return _popupRequestRepository.GetActiveSkillDescriptorsPopupData(popupName, descriptors, onClose);
        }

        public PopupRequestModel GetResearchTreeUnlockHintPopup(string title, string message)
        {
            return _popupRequestRepository.GetResearchTreeUnlockHintPopup(title, message);
        }
        
        public PopupRequestModel GetStandardHelpPopup(string popupName, IHelpContents contents)
        {
            return _popupRequestRepository.GetStandardHelpPopup(popupName, contents);
        }

        /// <summary>
        /// Third GetCardDetailsPopup overload: it takes a list of character ids with a card index
        /// and a class boost, and keeps both callbacks optional.
        /// </summary>
        public PopupRequestModel GetCardDetailsPopup(string popupName, List<long> characterIds, int cardIndex, 
            IClassBoost classBoost,
            Action onClose = null, Action onLoadComplete = null)
        {
            return _popupRequestRepository.GetCardDetailsPopup(popupName, characterIds, cardIndex, classBoost, onClose, onLoadComplete);
        }

        /// <summary>
        /// Takes no popup name. The accept callback is typed with a long.
        /// </summary>
        public PopupRequestModel GetPlayerSelectPopup(Action<long> onAccept, Action onCancel = null)
        {
            return _popupRequestRepository.GetPlayerSelectPopup(onAccept, onCancel);
        }
    }
}
