/*
 * Declares how popup requests are built: each method takes the data one kind of popup needs,
 * usually with a popup name, and returns a PopupRequestModel describing it. The return value is
 * only the request, so anything the user does in the popup reaches the caller through the Action
 * delegates passed in: close, accept, cancel, load-complete, and typed callbacks such as
 * Action<int> or Action<IGuildMember>. Several methods, among them the guild, shop-item
 * confirmation and player-select ones, take no popup name at all. Many delegates default to null,
 * so callers can leave out events they do not handle.
 */
using System;
using System.Collections.Generic;
using BridaFen.BridaFenLocalization;
using BridaFen.GuildModule.Models;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Popups.MainMenu;
using BridaFen.Pulse.Presentation.Popups.News;
using BridaFen.Pulse.Presentation.Popups.Pvp;
using BridaFen.Pulse.Presentation.Popups.Purchase;
using BridaFen.Pulse.Presentation.Popups.Reward;
using BridaFen.Pulse.Presentation.Popups.Shop;

namespace BridaFen.Pulse.App.Common.Factories
{
    /// <summary>
    /// Covers the same popup kinds as IPopupRequestRepository, but takes objects such as
    /// ICharacterProfileStats and ICharacter where that interface takes long character ids, and it
    /// adds GetChatPopup, which the repository does not declare.
    /// </summary>
    public interface IPopupRequestFactory
    {
        /// <summary>
        /// Unlike the other message popups, every parameter is required here; buttonAction and
        /// onClose are passed separately, so a caller can supply different handlers for the button
        /// and for closing.
        /// </summary>
        PopupRequestModel GetSimpleOKPopup(string popupName, string title, string message,
            MessageType popupType, Action buttonAction, Action onClose, bool showCloseButton);

        /// <summary>
        /// Receives the whole characterStatsList together with cardIndex rather than a single card,
        /// and skillLevel as a list; both callbacks are required, while the single-card reveal and
        /// fusion popups default theirs to null.
        /// </summary>
        PopupRequestModel GetCardDetailsPopup(
            string popupName,
            List<ICharacterProfileStats> characterStatsList,
            int cardIndex,
            List<int> skillLevel,
            Action onClose, Action onLoadComplete);

        /// <summary>
        /// The battle variant adds the IBattleUnit list next to the profiles; battleClassBoost is
        /// the only optional argument and becomes null when the caller leaves it out.
        /// </summary>
        PopupRequestModel GetBattleCardDetailsPopup(string popupName,
            List<IBattleUnit> battleUnit,
            List<ICharacterProfileStats> characterStats,
            int indexOfCard,
            Action onClose, Action onLoadComplete, IClassBoost battleClassBoost = null);

        PopupRequestModel GetCardRevealPopup(string popupName, ICharacterProfileStats characterProfile,
            bool showIsNewLabel, Action onClose = null,
            Action onLoadComplete = null);

        /// <summary>
        /// Takes an int copies value in place of the reveal popup's showIsNewLabel flag; both
        /// callbacks stay optional.
        /// </summary>
        PopupRequestModel GetCardFusionPopup(string popupName, ICharacterProfileStats characterProfile,
            int copies, Action onClose = null,
            Action onLoadComplete = null);

        PopupRequestModel GetDailyRewardPopup(string popupName, Action onClose = null);

        /// <summary>
        /// Battle result, purchase, news, reward cut-in, PvP season result and shop bundle popups
        /// take a nested Parameters type instead of loose arguments, so adding a field to one of
        /// those types leaves these signatures unchanged.
        /// </summary>
        PopupRequestModel GetBattleResultPopup(string popupName,
            BattleResultRequestData.Parameters parameters,
            Action onClose = null);

        PopupRequestModel GetPurchasePopup(string popupName,
            PurchasePopupRequestData.Parameters parameters,
            Action onClose = null);

        PopupRequestModel GetMainMenuPopup(string popupName, MainMenuRadioMenuType menuType,
            Action onClose = null);

        PopupRequestModel GetPauseMenuPopup(string popupName, IBattleService battleService,
            Action onQuit = null, Action onClose = null, Action onLoadComplete = null);

        /// <summary>
        /// title and message default to empty strings, so a caller may pass only the name;
        /// IPopupRequestRepository's version takes neither text argument.
        /// </summary>
        PopupRequestModel GetNotEnoughFundsPopUp(string popupName, string title = "",
            string message = "", Action buttonAction = null, Action onClose = null);

        PopupRequestModel GetStageInfoPopup(string popupName, IStageInfo stageInfo,
            Action onClose = null);

        /// <summary>
        /// Only popupName is required, and the defaults for type and both button labels match the
        /// repository's GetYesNoPopup, so the two contracts agree when labels are omitted.
        /// </summary>
        PopupRequestModel GetYesNoPopup(string popupName, string title = "", string message = "",
            Action onAccept = null, Action onCancel = null, MessageType type = MessageType.Information,
            string acceptButtonLabel = "loc_generic_accept", string cancelButtonLabel = "loc_generic_cancel");

        /// <summary>
        /// Takes both the previous and the new ICharacter, while the absolution popup below takes
        /// only the previous one.
        /// </summary>
        PopupRequestModel GetCardEvolutionPopup(string popupName, ICharacter previousCharacter,
            ICharacter newCharacter, Action onClose = null, Action onLoadComplete = null);

        PopupRequestModel GetCardAbsolutionPopup(string popupName, ICharacter previousCharacter,
            Action onClose = null, Action onLoadComplete = null);

        PopupRequestModel GetCardVesselActivationPopup(string popupName, ICharacterProfileStats character,
            List<CharacterConstants.StatsType> essencesActivated, Action onClose = null);

        PopupRequestModel GetFullVesselActivationPopup(string popupName, ICharacterProfileStats character,
            Action onClose = null);

        PopupRequestModel GetVesselInfoPopup(string popupName, int affinityRequirement, int classRequirement,
            int rarityRequirement, Action onClose = null);

        /// <summary>
        /// onCardClick is typed so the handler receives the clicked ICharacterProfileStats;
        /// closeOnCardClick and caller are required, and onClose is optional.
        /// </summary>
        PopupRequestModel GetPlayerCollectionPopup(string popupName,
            List<ICharacterProfileStats> characterList,
            bool closeOnCardClick, string caller, Action<ICharacterProfileStats> onCardClick, Action onClose = null);

        /// <summary>
        /// Both detail popups hand the shown object back through a typed callback,
        /// Action&lt;ICardBacks&gt; here and Action&lt;IRuneProfile&gt; for runes; the card-back
        /// callback is named for equipping and the rune one for unequipping.
        /// </summary>
        PopupRequestModel GetCardBackDetailsPopup(string popupName, ICardBacks cardBack,
            Action<ICardBacks> equippedCardBackCallback, Action onClose = null);

        PopupRequestModel GetRuneDetailsPopup(string popupName, IRuneProfile runeProfile,
            Action<IRuneProfile> unequippedRuneCallback, Action onClose = null);

        PopupRequestModel GetEssenceDetailsPopup(string popupName,
            ISouls essence, Action onClose = null);

        PopupRequestModel GetNewsPopup(string popupName,
            NewsPopupRequestData.Parameters parameters,
            Action onClose = null);

        PopupRequestModel GetRuneSwapConfirmPopup(string popupName,
            ICharacter character,
            Action<ICharacter> onConfirm, Action onClose = null);

        PopupRequestModel GetDialogPopup(string popupName, IDialog dialogModel, Action onClose = null);

        PopupRequestModel GetAssignNicknamePopup(string popupName, Action onClose = null);

        /// <summary>
        /// A confirmed nickname comes back as the string argument of onNickNameConfirmed, while
        /// rejection uses the parameterless onNicknameRejected; both are required, and onClose is
        /// not.
        /// </summary>
        PopupRequestModel GetConfirmNicknamePopup(string popupName, string requestedNickname,
            Action<string> onNickNameConfirmed, Action onNicknameRejected, Action onClose = null);

        PopupRequestModel GetRewardCutinPopup(string popupName,
            RewardsCutinPopupRequestData.Parameters parameters,
            Action onClose = null);

        PopupRequestModel GetPvpSeasonResultPopup(string popupName,
            PvpSeasonResultPopupRequestData.Parameters parameters, Action onClose = null);

        PopupRequestModel GetRateGamePopup(string popupName, Action onClose = null);

        PopupRequestModel GetCurrencyInfoPopup(string popupName, long itemId, Action onClose = null,
            Action onLoadComplete = null);

        PopupRequestModel GetCurrencyPurchasePopup(string popupName, BankConstants.ProductType productType, long itemId,
            Action onClose = null, Action onLoadComplete = null);

        PopupRequestModel GetSkillPrepPopup(string popupName,
            IGamerDeck gamerDeck, bool shouldShowFooter, bool shouldShowHeader, Action onClose);

        PopupRequestModel GetDeckBalancePopup(string popupName, IGamerDeck gamerDeck, Action onClose);

        /// <summary>
        /// Has no onClose; the only caller hooks are the battle and deck-edit button delegates.
        /// </summary>
        PopupRequestModel GetUnusedSkillPointsPopup(string popupName, Action onBattleButtonClicked,
            Action onDeckEditClicked);


        PopupRequestModel GetPurchaseConfirmationPopup(string popupName, string title = "",
            string message = "", Action onAccept = null, Action onCancel = null);

        PopupRequestModel GetBattleInProgressErrorPopup(Action onAccept, Action onClose);

        PopupRequestModel GetBundlePurchaseCongratsPopup(Action buttonAction, Action onClose);

        PopupRequestModel GetShopItemPurchaseCongratsPopup(Action buttonAction, Action onClose);

        PopupRequestModel GetShopBundleDetailPopup(string popupName, ShopBundleDetailRequestData.Parameters parameters,
            Action onClose = null);

        PopupRequestModel GetShopPopupModel(ShopPopupRequestData.Parameters parameters, Action onClose,
            BlockerType blockerType);

        PopupRequestModel GetShopItemPurchaseConfirmationPopup(ShopPopupShopItemData item, Action onAccept,
            Action onCancel);

        /// <summary>
        /// Skill and fusion train popups report acceptance as Action&lt;int&gt;, so the accept
        /// handler receives an int value, while onCancel carries nothing.
        /// </summary>
        PopupRequestModel GetSkillTrainPopup(string popupName, ICharacterProfileStats character, Action<int> onAccept,
            Action onCancel);

        PopupRequestModel GetFusionTrainPopup(string popupName, ICharacterProfileStats character, Action<int> onAccept,
            Action onCancel);

        PopupRequestModel GetSimpleDecisionPopup(string title, string message, Action onAccept, Action onCancel);

        PopupRequestModel GetSkillTrainCutin(string popupName, ICharacterProfileStats characterProfileStats,
            int copies, Action onClose);

        /// <summary>
        /// selectedIdx travels with the scroller property setter and the GridSelectionController;
        /// onAccept receives an int, and unlike most methods here every argument, onCancel
        /// included, is required.
        /// </summary>
        PopupRequestModel GetGridSelectionPopup(string popupName, string title, string noButtonText,
            string yesButtonText, EnhancedScrollerDynamicPropertySetter scrollerPropSetter, GridSelectionController gridSelectionController, Action<int> onAccept, Action onCancel, int selectedIdx);

        /// <summary>
        /// The promote, demote and kick callbacks each receive the IGuildMember and sit next to the
        /// IPermission; accept and cancel are parameterless.
        /// </summary>
        PopupRequestModel GetGuildMemberPopup(IGuildMember member, IPermission permission,
            Action<IGuildMember> onPromote, Action<IGuildMember> onDemote, Action<IGuildMember> onKick,
            Action onAccept, Action onCancel);

        PopupRequestModel GetGuildPendingMemberPopup(IGuildMember member, IPermission permission,
            Action<IGuildMember> onAccept, Action<IGuildMember> onDecline);

        PopupRequestModel GetGuildInfoPopup(string popupName, long guildId, Action onAccept, Action onCancel);

        /// <summary>
        /// Takes only a name, so the caller passes no callbacks for this popup.
        /// </summary>
        PopupRequestModel GetChatPopup(string chatPopupName);

        PopupRequestModel GetLanguagePickerPopup(string popupName, BridaFenLocalizationDefinition.Language currentLanguage,
            BridaFenLocalizationDefinition.Language[] availableLanguages);

        PopupRequestModel GetRestartAppPopup(string popupName, string title, string description);

        PopupRequestModel GetActiveSkillDescriptorsPopupData(string popupName,
            IActiveSkillDescriptors[] descriptors, Action onClose = null);

        PopupRequestModel GetResearchTreeUnlockHintPopup(string title, string message);

        PopupRequestModel GetStandardHelpPopup(string popupName, IHelpContents contents);

        PopupRequestModel GetPlayerSelectPopup(Action<long> onAccept, Action onCancel);

        /// <summary>
        /// delay is a float, and onBackButton is a separate hook from onClose; both are required.
        /// </summary>
        PopupRequestModel GetLoadingPopup(string popupName, float delay, string loadingText, Action onBackButton,
            Action onClose);
    }
}
