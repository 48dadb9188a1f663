/*
 * Declares builders of popup requests. Each Get method takes the data and callbacks one popup kind
 * needs, most of them with a popup name, and returns a PopupRequestModel without showing anything
 * itself. That model is the type IPopupRepository.Push and QueuePush accept, so a caller builds a
 * request here and hands it to the repository, which answers with a PopupResponseModel. Callbacks
 * are plain Action or Action<T> delegates carried in the request, and most default to null, so a
 * caller supplies only the ones it reacts to.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.ErrorModule;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;
using BridaFen.Pulse.Presentation.Models;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Popups.MainMenu;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Presentation.Views.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.PurchaseModule;
using LCD;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.App.Battle;

namespace BridaFen.Pulse.App.Common.Services
{
    public interface IPopupRequestService
    {
        /// <summary>
        /// The only member that returns no PopupRequestModel; it takes a single bool and so acts as
        /// an on/off setting of the service rather than a popup builder.
        /// </summary>
        void UseDefaultLoadingSystem(bool usingDefaultLoadingSystem);

        /// <summary>
        /// Title and message default to empty strings, so a request built from a name alone carries
        /// no text of its own; showCloseButton defaults to true and highPriority to false.
        /// buttonAction and onClose are separate delegates, so pressing the button and closing can
        /// be handled apart.
        /// </summary>
        PopupRequestModel GetSimpleOKPopup(string popupName, string title = "", string message = "",
           Action buttonAction = null, Action onClose = null, bool showCloseButton = true, bool highPriority = false);

        /// <summary>
        /// The error variant has fewer options: no button action, close button flag or priority
        /// flag, only onClose.
        /// </summary>
        PopupRequestModel GetSimpleOKErrorPopup(string popupName, string title = "", string message = "",
            Action onClose = null);

        /// <summary>
        /// The three overloads differ in how the card is given: a single character id here, a stats
        /// object next, and a list of ids with an index after that.
        /// </summary>
        PopupRequestModel GetCardDetailsPopup(string popupName, long characterId, Action onClose = null, Action onLoadComplete = null);

        /// <summary>
        /// Takes the card's stats object directly instead of an id; skillLevel is -1 when the
        /// caller does not pass one.
        /// </summary>
        PopupRequestModel GetCardDetailsPopup(string popupName, ICharacterProfileStats cardStats, Action onClose = null, Action onLoadComplete = null, int skillLevel = -1);

        /// <summary>
        /// Unlike the other two overloads, this one requires an IClassBoost, and cardIndex is
        /// passed along with the whole id list.
        /// </summary>
        PopupRequestModel GetCardDetailsPopup(string popupName, List<long> characterIds, int cardIndex,
            IClassBoost classBoost, Action onClose = null, Action onLoadComplete = null);

        /// <summary>
        /// Takes a list of battle units and a list of character ids together with indexOfCard; here
        /// the class boost is optional, while the list overload of GetCardDetailsPopup requires it.
        /// </summary>
        PopupRequestModel GetBattleCardDetailsPopup(string popupName, List<IBattleUnit> battleUnit, List<long> characterIds,
            int indexOfCard, Action onClose = null, Action onLoadComplete = null, IClassBoost battleClassBoost = null);

        PopupRequestModel GetCardRevealPopup(string popupName, long characterId, bool showIsNewLabel, Action onClose = null, Action onLoadComplete = null);

        /// <summary>
        /// copies is an int passed along with the character id.
        /// </summary>
        PopupRequestModel GetCardFusionPopup(string popupName, long characterId, int copies, Action onClose = null, 
            Action onLoadComplete = null);

        PopupRequestModel GetDailyRewardPopup(string popupName, Action onClose = null);

        /// <summary>
        /// Two overloads: an array of stage events, or an IPvpEndResult with an optional
        /// DeckPowerState.
        /// </summary>
        PopupRequestModel GetBattleResultPopup(string popupName, IStageEvent[] events,
            Action onClose = null);

        PopupRequestModel GetBattleResultPopup(string popupName, IPvpEndResult pvpEndResult, DeckPowerState deckPowerState = null, Action onClose = null);

        /// <summary>
        /// Success, cancel and close each have their own optional delegate, so a caller can react
        /// to any one of them alone.
        /// </summary>
        PopupRequestModel GetPurchasePopup(string popupName, UIPurchaseInfo purchaseInfo, Action onSuccess = null,
            Action onCancel = null, Action onClose = null);
        /// <summary>
        /// Needs the IBattleService instance itself, not an id.
        /// </summary>
        PopupRequestModel GetPauseMenuPopup(string popupName, IBattleService battleService,
            Action onQuit = null, Action onClose = null, Action onLoadComplete = null);
        
        PopupRequestModel GetMainMenuPopup(string popupName, MainMenuRadioMenuType menuType,
            Action onClose = null);

        PopupRequestModel GetNotEnoughFundsPopUp(string popupName, Action buttonAction = null, Action onClose = null);
        
        PopupRequestModel GetNoDeckOfSizePopup(string popupName, int deckSize, Action onClose = null);

        PopupRequestModel GetStageInfoPopup(string popupName, IStageInfo stageInfo,
            Action onClose = null);

        /// <summary>
        /// type defaults to MessageType.Information, and both button labels default to string keys;
        /// a caller that passes its own labels replaces those keys.
        /// </summary>
        PopupRequestModel GetYesNoPopup(string popupName, string title = "", string message = "",
            Action onAccept = null, Action onCancel = null, MessageType type = MessageType.Information,
            string acceptButtonLabel = "loc_generic_accept", string cancelButtonLabel = "loc_generic_cancel");

        /// <summary>
        /// Takes two ids, the character before and the character after.
        /// </summary>
        PopupRequestModel GetCardEvolutionPopup(string popupName, long previousCharacterId, long newCharacterId, Action onClose = null,
            Action onLoadComplete = null);

        PopupRequestModel GetCardAbsolutionPopup(string popupName, long characterId, Action onClose = null, Action onLoadComplete = null);

        /// <summary>
        /// essencesActivated is a list of CharacterConstants.StatsType values passed with the
        /// character id.
        /// </summary>
        PopupRequestModel GetCardVesselActivationPopup(string popupName, long characterId, List<CharacterConstants.StatsType> essencesActivated, Action onClose = null);

        PopupRequestModel GetFullVesselActivationPopup(string popupName, long characterId, Action onClose = null);

        /// <summary>
        /// Three int requirements are passed: affinity, class and rarity.
        /// </summary>
        PopupRequestModel GetVesselInfoPopup(string popupName, int affinityRequirement, int classRequirement, int rarityRequirement, Action onClose = null);

        /// <summary>
        /// onCardClick receives the clicked ICharacterProfileStats and is required, while onClose
        /// is optional; closeOnCardClick and caller are passed alongside.
        /// </summary>
        PopupRequestModel GetPlayerCollectionPopup(string popupName, List<ICharacterProfileStats> characterList, bool closeOnCardClick, string caller, Action<ICharacterProfileStats> onCardClick,
            Action onClose = null);

        /// <summary>
        /// The card back and rune detail builders each take a callback typed to their own item,
        /// which receives an ICardBacks or an IRuneProfile.
        /// </summary>
        PopupRequestModel GetCardBackDetailsPopup(string popupName, ICardBacks cardBack, Action<ICardBacks> equippedCardBackCallback, Action onClose = null);

        PopupRequestModel GetRuneDetailsPopup(string popupName, IRuneProfile runeProfile, Action<IRuneProfile> unequippedRuneCallback, Action onClose = null);

        PopupRequestModel GetEssenceDetailsPopup(string popupName, ISouls essence, Action onClose = null);
        
        PopupRequestModel GetNewsPopup(string popupName, IGamerNews news, Action onClose = null);

        /// <summary>
        /// onConfirm receives the ICharacter and is required.
        /// </summary>
        PopupRequestModel GetRuneSwapConfirmPopup(string popupName, ICharacter character, Action<ICharacter> onConfirm, Action onClose = null);

        PopupRequestModel GetDialogPopup(string popupName, IDialog dialogModel, Action onClose = null);

        PopupRequestModel GetAssignNicknamePopup(string popupName, Action onClose = null);

        /// <summary>
        /// onNickNameConfirmed receives a string and onNicknameRejected takes nothing; both are
        /// required, unlike onClose.
        /// </summary>
        PopupRequestModel GetConfirmNicknamePopup(string popupName, string requestedNickname, 
            Action<string> onNickNameConfirmed, Action onNicknameRejected, Action onClose = null);

        /// <summary>
        /// Five GetRewardCutinPopup overloads share one name and differ only by reward source:
        /// results with an optional title, descriptions with an event reward and a pvp season,
        /// gifts, reward models, or research effects.
        /// </summary>
        PopupRequestModel GetRewardCutinPopup(string popupName, IRewardResult[] rewardResults, 
            string title = null, Action onClose = null);
        PopupRequestModel GetRewardCutinPopup(string popupName, IRewardDescription[] rewardsDescription,
            IEventReward pveEventReward, IPvpSeason pvpEventReward, Action onClose = null);
        PopupRequestModel GetRewardCutinPopup(string popupName, IGamerGift[] gifts, Action onClose = null);
        PopupRequestModel GetRewardCutinPopup(string popupName, IReward[] rewardsModel, Action onClose = null);
        /// <summary>
        /// The effect types and their int parameters come as two arrays; IRewardInfoFactory.Create
        /// takes one EffectType with one int, which is the pairing these arrays feed.
        /// </summary>
        PopupRequestModel GetRewardCutinPopup(string popupName, ResearchConstants.EffectType[] reserachEffectsType,
            int[] researchEffectParams, Action onClose = null);
        
        PopupRequestModel GetPvpSeasonResultPopup(string popupName, IPvpSeasonResult pvpSeasonResult,
            Action onClose = null);
        
        PopupRequestModel GetRateGamePopup(string popupName, Action onClose = null);
        
        PopupRequestModel GetCurrencyInfoPopup(string popupName, long itemId, Action onClose = null, Action onLoadComplete = null);

        /// <summary>
        /// The product type and item id pair matches ICurrencyBalanceControllerFactory.Create,
        /// which builds an ICurrency from the same two values.
        /// </summary>
        PopupRequestModel GetCurrencyPurchasePopup(string popupName, BankConstants.ProductType productType, long itemId, Action onClose = null, Action onLoadComplete = null);

        /// <summary>
        /// Unlike most flags here, the footer and header flags have no defaults and must be passed.
        /// </summary>
        PopupRequestModel GetSkillPrepPopup(string popupName, IGamerDeck gamerDeck,
            bool shouldShowFooter, bool shouldShowHeader, Action onClose = null);

        PopupRequestModel GetDeckBalancePopup(string popupName, IGamerDeck gamerDeck, Action onClose = null);

        /// <summary>
        /// Has two button callbacks, both defaulting to null, and no onClose.
        /// </summary>
        PopupRequestModel GetUnusedSkillPointsPopup(string popupName,
            Action onBattleButtonClicked = null, Action onDeckEditClicked = null);

        PopupRequestModel GetPurchaseConfirmationPopup(string popupName, string title = "", string message = "",
            Action onAccept = null, Action onCancel = null);

        /// <summary>
        /// Takes no popup name, unlike most members, and onAccept is required.
        /// </summary>
        PopupRequestModel GetBattleInProgressErrorPopup(Action onAccept, Action onClose = null);

        /// <summary>
        /// The two congratulation builders take no popup name and no data, only optional callbacks.
        /// </summary>
        PopupRequestModel GetBundlePurchaseCongratsPopup(Action buttonAction = null, Action onClose = null);
        
        PopupRequestModel GetShopItemPurchaseCongratsPopup(Action buttonAction = null, Action onClose = null);

        PopupRequestModel GetShopBundleDetailPopup(string popupName, IGamerBundleCampaign bundleCampaign, Action onClose = null);

        /// <summary>
        /// Built from a ShopPopupRequestData.RequestType instead of a name; blockerType defaults to
        /// BlockerType.None.
        /// </summary>
        PopupRequestModel GetShopPopupModel(ShopPopupRequestData.RequestType requestType, Action onClose = null, BlockerType blockerType = BlockerType.None);

        /// <summary>
        /// Takes no name; the shop item data and both callbacks are required.
        /// </summary>
        PopupRequestModel GetShopItemPurchaseConfirmationPopup(ShopPopupShopItemData item, Action onAccept, Action onCancel);

        /// <summary>
        /// In both train popups, onAccept receives an int.
        /// </summary>
        PopupRequestModel GetSkillTrainPopup(string popupName, ICharacterProfileStats character, Action<int> onAccept = null, Action onCancel = null);

        PopupRequestModel GetFusionTrainPopup(string popupName, ICharacterProfileStats character, Action<int> onAccept = null, Action onCancel = null);

        PopupRequestModel GetSkillTrainCutin(string popupName, long characterId, int copies, Action onClose = null);

        /// <summary>
        /// Takes no popup name; title and message are required here, unlike the defaulted ones of
        /// GetYesNoPopup.
        /// </summary>
        PopupRequestModel GetSimpleDecisionPopup(string title, string message, Action onAccept, Action onCancel = null);

        /// <summary>
        /// Needs a scroller property setter and a GridSelectionController; onAccept receives an
        /// int, and all parameters are required, selectedIdx included.
        /// </summary>
        PopupRequestModel GetGridSelectionPopup(string popupName, string title, string noButtonText, string yesButtonText, EnhancedScrollerDynamicPropertySetter scrollerPropSetter,
            GridSelectionController gridSelectionController, Action<int> onAccept, Action onCancel, int selectedIdx);

        /// <summary>
        /// Takes no popup name. Promote, demote and kick each get an Action&lt;IGuildMember&gt;,
        /// next to plain accept and cancel, and none has a default.
        /// </summary>
        PopupRequestModel GetGuildMemberPopup(IGuildMember member,
            IPermission permission,
            Action<IGuildMember> onPromote,
            Action<IGuildMember> onDemote,
            Action<IGuildMember> onKick,
            Action onAccept,
            Action onCancel
            );

        /// <summary>
        /// Accept and decline both receive the IGuildMember and are required.
        /// </summary>
        PopupRequestModel GetGuildPendingMemberPopup(IGuildMember member,
            IPermission permission,
            Action<IGuildMember> onAccept,
            Action<IGuildMember> onDecline
            );
        
        /// <summary>
        /// The guild is given by a long id, not a model.
        /// </summary>
        PopupRequestModel GetGuildInfoPopup(string popupName, long guildId, Action onAccept, Action onCancel = null);

        /// <summary>
        /// availableLanguages is a params array, so callers may list languages inline or pass none,
        /// which gives an empty array.
        /// </summary>
        PopupRequestModel GetLanguagePickerPopup(string popupName,
            BridaFenLocalizationDefinition.Language currentLanguage, params BridaFenLocalizationDefinition.Language[] availableLanguages);
        
        PopupRequestModel GetRestartAppPopup(string popupName, string title, string description);

        PopupRequestModel GetActiveSkillDescriptorsPopupData(string popupName, IActiveSkillDescriptors[] descriptors, Action onClose = null);
        
        /// <summary>
        /// Takes only text: no popup name and no callbacks.
        /// </summary>
        PopupRequestModel GetResearchTreeUnlockHintPopup(string title, string message);

        PopupRequestModel GetStandardHelpPopup(string popupName, IHelpContents contents);

        /// <summary>
        /// Takes no popup name; onAccept receives a long.
        /// </summary>
        PopupRequestModel GetPlayerSelectPopup(Action<long> onAccept, Action onCancel = null);

        /// <summary>
        /// Its first three data parameters match ILoadingRepository.StartLoadingWithDelay(float,
        /// string, Action), with a float delay, an optional text and an optional back button
        /// action.
        /// </summary>
        PopupRequestModel GetLoadingPopup(string popupName, float delay, string loadingText = null, Action onBackButton = null, Action onClose = null);
    }
}
