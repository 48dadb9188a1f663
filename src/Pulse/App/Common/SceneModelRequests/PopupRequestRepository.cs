/*
 * Declares PvpMainRadioMenuType, a four-value enum, and IPopupRequestRepository, a popup-building
 * contract whose methods each return a PopupRequestModel. Compared with IPopupRequestFactory, the
 * repository takes long character ids for the card reveal, fusion, evolution, absolution, vessel,
 * battle-card and skill-train cut-in popups, where the factory takes profile or character objects.
 * It also overloads GetCardDetailsPopup three ways, adds GetNoDeckOfSizePopup, has no GetChatPopup
 * and takes no title or message in GetNotEnoughFundsPopUp. The enum and the interface sit in
 * different namespaces, SceneModelRequests and Repository.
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

# pragma warning disable
namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
	/// <summary>
	/// Members take the implicit values 0 to 3 in declaration order, so reordering them changes any
	/// number already stored for a member.
	/// </summary>
	public enum PvpMainRadioMenuType
	{
		/// <summary>
		/// Being first, NONE is 0, which makes it the value of default(PvpMainRadioMenuType) and of
		/// any unassigned field of this type.
		/// </summary>
		NONE,
		RANKED,
		UNRANKED,
		DIRECT
	}
}

namespace BridaFen.Pulse.App.Common.Repository
{
	/// <summary>
	/// Every callback parameter here is an Action or Action&lt;T&gt;, so results from a popup reach
	/// the caller only through those delegates.
	/// </summary>
	public interface IPopupRequestRepository
	{
		PopupRequestModel GetSimpleOKPopup(string popupName, string title, string message,
			MessageType popupType, Action buttonAction, Action onClose, bool showCloseButton);


		/// <summary>
		/// Single-card overload: one ICharacterProfileStats and a single int skillLevel, where the
		/// factory's version takes lists; both callbacks default to null.
		/// </summary>
		PopupRequestModel GetCardDetailsPopup(string popupName,
			ICharacterProfileStats cardStats, int skillLevel,
			Action onClose = null, Action onLoadComplete = null);

		/// <summary>
		/// Id-only overload. It differs from the one above by its second parameter type, so
		/// GetCardDetailsPopup(name, 42) binds here, the int converting to long, while passing a
		/// profile binds above.
		/// </summary>
		PopupRequestModel GetCardDetailsPopup(string popupName,
			long characterId, Action onClose = null,
			Action onLoadComplete = null);

		/// <summary>
		/// List overload: cardIndex is passed with characterIds, and classBoost has no default
		/// here, so a caller with no boost must pass null explicitly; only the callbacks are
		/// optional.
		/// </summary>
		PopupRequestModel GetCardDetailsPopup(
			string popupName,
			List<long> characterIds,
			int cardIndex, IClassBoost classBoost,
			Action onClose = null, Action onLoadComplete = null);

		/// <summary>
		/// The battle variant keeps the factory's shape but swaps the profile list for
		/// List&lt;long&gt; ids; battleClassBoost stays optional, unlike classBoost above.
		/// </summary>
		PopupRequestModel GetBattleCardDetailsPopup(string popupName,
			List<IBattleUnit> battleUnit,
			List<long> characterIds,
			int indexOfCard,
			Action onClose, Action onLoadComplete, IClassBoost battleClassBoost = null);

		/// <summary>
		/// The reveal, fusion and absolution popups take one long characterId where the factory
		/// takes a profile or character.
		/// </summary>
		PopupRequestModel GetCardRevealPopup(string popupName,
			long characterId,
			bool showIsNewLabel, Action onClose = null,
			Action onLoadComplete = null);

		PopupRequestModel GetCardFusionPopup(string popupName,
			long characterId,
			int copies, Action onClose = null,
			Action onLoadComplete = null);

		PopupRequestModel GetDailyRewardPopup(string popupName, Action onClose = null);

		PopupRequestModel GetBattleResultPopup(string popupName,
			BattleResultRequestData.Parameters parameters,
			Action onClose = null);

		PopupRequestModel GetPurchasePopup(string popupName,
			PurchasePopupRequestData.Parameters parameters,
			Action onClose = null);

		PopupRequestModel GetMainMenuPopup(String popupName, MainMenuRadioMenuType menuType,
			Action onClose = null);

		PopupRequestModel GetPauseMenuPopup(string popupName, IBattleService battleService,
			Action onQuit = null, Action onClose = null, Action onLoadComplete = null);

		/// <summary>
		/// Takes no title or message, unlike the factory's version, so the caller of this method
		/// does not choose the text.
		/// </summary>
		PopupRequestModel GetNotEnoughFundsPopUp(string popupName,
			Action buttonAction = null,
			Action onClose = null);

		/// <summary>
		/// Only this interface declares it: deckSize is an int given with the popup name and an
		/// optional onClose.
		/// </summary>
		PopupRequestModel GetNoDeckOfSizePopup(string popupName, int deckSize, Action onClose = null);

		PopupRequestModel GetStageInfoPopup(string popupName,
			IStageInfo stageInfo,
			Action onClose = null);

		/// <summary>
		/// Same defaults as the factory's GetYesNoPopup, the Information type and the same two
		/// label strings, so only popupName is required.
		/// </summary>
		PopupRequestModel GetYesNoPopup(string popupName, string title = "", string message = "",
			Action onAccept = null, Action onCancel = null, MessageType type = MessageType.Information,
			string acceptButtonLabel = "loc_generic_accept", string cancelButtonLabel = "loc_generic_cancel"
		);

		/// <summary>
		/// Evolution takes two ids, previous and new, in that order; swapping them still compiles
		/// because both are long.
		/// </summary>
		PopupRequestModel GetCardEvolutionPopup(string popupName,
			long previousCharacterId, long newCharacterId,
			Action onClose = null, Action onLoadComplete = null);

		PopupRequestModel GetCardAbsolutionPopup(string popupName,
			long characterId,
			Action onClose = null, Action onLoadComplete = null);

		PopupRequestModel GetCardVesselActivationPopup(string popupName,
			long characterId, List<CharacterConstants.StatsType> essencesActivated,
			Action onClose = null);

		PopupRequestModel GetFullVesselActivationPopup(string popupName,
			long characterId,
			Action onClose = null);

		PopupRequestModel GetVesselInfoPopup(string popupName,
			int affinityRequirement, int classRequirement, int rarityRequirement, Action onClose = null);

		/// <summary>
		/// One of the few card methods that still takes ICharacterProfileStats objects, as do the
		/// skill and fusion train popups below.
		/// </summary>
		PopupRequestModel GetPlayerCollectionPopup(string popupName,
			List<ICharacterProfileStats> characterList,
			bool closeOnCardClick, string caller, Action<ICharacterProfileStats> onCardClick, Action onClose = null);

		PopupRequestModel GetCardBackDetailsPopup(string popupName,
			ICardBacks cardBack, Action<ICardBacks> equippedCardBackCallback,
			Action onClose = null);

		PopupRequestModel GetRuneDetailsPopup(string popupName, IRuneProfile runeProfile, Action<IRuneProfile> unequippedRuneCallback, Action onClose = null);

		PopupRequestModel GetEssenceDetailsPopup(string popupName,
			ISouls essence, Action onClose = null);

		PopupRequestModel GetNewsPopup(string popupName,
			NewsPopupRequestData.Parameters parameters,
			Action onClose = null);

		PopupRequestModel GetRuneSwapConfirmPopup(string popupName,
			ICharacter character,
			Action<ICharacter> onConfirm, Action onClose = null);

		PopupRequestModel GetDialogPopup(string popupName,
			IDialog dialogModel,
			Action onClose = null);

		PopupRequestModel GetAssignNicknamePopup(string popupName, Action onClose = null);

		PopupRequestModel GetConfirmNicknamePopup(string popupName, string requestedNickname,
			Action<string> onNickNameConfirmed, Action onNicknameRejected, Action onClose = null);

		PopupRequestModel GetRewardCutinPopup(string popupName,
			RewardsCutinPopupRequestData.Parameters parameters,
			Action onClose = null);

		PopupRequestModel GetPvpSeasonResultPopup(string popupName,
			PvpSeasonResultPopupRequestData.Parameters parameters, Action onClose = null);

		PopupRequestModel GetRateGamePopup(string popupName, Action onClose = null);

		PopupRequestModel GetCurrencyInfoPopup(string popupName,
			long itemId, Action onClose = null, Action onLoadComplete = null);

		PopupRequestModel GetCurrencyPurchasePopup(string popupName, BankConstants.ProductType productType,
			long itemId, Action onClose = null, Action onLoadComplete = null);

		PopupRequestModel GetSkillPrepPopup(string popupName,
			IGamerDeck gamerDeck, bool shouldShowFooter, bool shouldShowHeader, Action onClose);

		PopupRequestModel GetDeckBalancePopup(string popupName, IGamerDeck gamerDeck, Action onClose);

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

		PopupRequestModel GetSkillTrainPopup(string popupName, ICharacterProfileStats character,
			Action<int> onAccept, Action onCancel);

		PopupRequestModel GetFusionTrainPopup(string popupName, ICharacterProfileStats character,
			Action<int> onAccept, Action onCancel);

		PopupRequestModel GetSimpleDecisionPopup(string title, string message, Action onAccept, Action onCancel);

		/// <summary>
		/// The skill-train cut-in takes a long characterId, though the skill-train popup above
		/// takes an ICharacterProfileStats.
		/// </summary>
		PopupRequestModel GetSkillTrainCutin(string popupName, long characterId, int copies, Action onClose);

		/// <summary>
		/// onAccept receives an int, and selectedIdx is required, as are all the other arguments.
		/// </summary>
		PopupRequestModel GetGridSelectionPopup(string popupName, string title, string noButtonText,
			string yesButtonText, EnhancedScrollerDynamicPropertySetter scrollerPropSetter, GridSelectionController gridSelectionController, Action<int> onAccept,
			Action onCancel, int selectedIdx);

		PopupRequestModel GetGuildMemberPopup(IGuildMember member, IPermission permission,
			Action<IGuildMember> onPromote, Action<IGuildMember> onDemote, Action<IGuildMember> onKick,
			Action onAccept, Action onCancel);

		PopupRequestModel GetGuildPendingMemberPopup(IGuildMember member, IPermission permission,
			Action<IGuildMember> onAccept, Action<IGuildMember> onDecline);

		PopupRequestModel GetGuildInfoPopup(string popupName, long guildId, Action onAccept, Action onCancel);

		PopupRequestModel GetLanguagePickerPopup(string popupName, BridaFenLocalizationDefinition.Language currentLanguage, BridaFenLocalizationDefinition.Language[] availableLanguages);

		PopupRequestModel GetRestartAppPopup(string popupName, string title, string description);

		PopupRequestModel GetActiveSkillDescriptorsPopupData(string popupName, IActiveSkillDescriptors[] descriptors, Action onClose = null);

		PopupRequestModel GetResearchTreeUnlockHintPopup(string title, string message);

		PopupRequestModel GetStandardHelpPopup(string popupName, IHelpContents contents);

		/// <summary>
		/// onAccept receives a long, so the selection comes back as a number, not an object.
		/// </summary>
		PopupRequestModel GetPlayerSelectPopup(Action<long> onAccept, Action onCancel);

		/// <summary>
		/// delay is a float; onBackButton and onClose are separate required delegates.
		/// </summary>
		PopupRequestModel GetLoadingPopup(string popupName, float delay, string loadingText, Action onBackButton,
			Action onClose);
	}
}
