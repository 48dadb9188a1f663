/*
 * Builds popup request models for the rest of the app; the methods only build and return them.
 * Each method pairs a popup name, given by the caller or fixed in the method, with a request data
 * object made for that popup. Many also attach a close callback and a blocker type; where none is
 * passed, the model's own defaults apply. The message-style methods turn localization keys into
 * text through the injected service while the model is built, so that text is fixed at the time of
 * the call. The only state shared between calls is that service, so the methods can run in any
 * order once injection has happened.
 */
using System;
using System.Collections.Generic;
using BridaFen.BridaFenLocalization;
using BridaFen.GuildModule.Models;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Guild;
using BridaFen.Pulse.App.Controllers.PlayerSelect;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Popups.ActiveSkillDescriptors;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.Pulse.Presentation.Popups.CardAbsolution;
using BridaFen.Pulse.Presentation.Popups.CardBattleDetailsPopup;
using BridaFen.Pulse.Presentation.Popups.CardDetailsPopup;
using BridaFen.Pulse.Presentation.Popups.CardEvolution;
using BridaFen.Pulse.Presentation.Popups.CardFusion;
using BridaFen.Pulse.Presentation.Popups.CardReveal;
using BridaFen.Pulse.Presentation.Popups.CardVesselActivation;
using BridaFen.Pulse.Presentation.Popups.Collection;
using BridaFen.Pulse.Presentation.Popups.CurrencyInfoPopup;
using BridaFen.Pulse.Presentation.Popups.DailyReward;
using BridaFen.Pulse.Presentation.Popups.Dialog;
using BridaFen.Pulse.Presentation.Popups.DeckBalance;
using BridaFen.Pulse.Presentation.Popups.Guild;
using BridaFen.Pulse.Presentation.Popups.LanguagePicker;
using BridaFen.Pulse.Presentation.Popups.Loading;
using BridaFen.Pulse.Presentation.Popups.MainMenu;
using BridaFen.Pulse.Presentation.Popups.MessagePopup;
using BridaFen.Pulse.Presentation.Popups.News;
using BridaFen.Pulse.Presentation.Popups.Nickname;
using BridaFen.Pulse.Presentation.Popups.PauseMenu;
using BridaFen.Pulse.Presentation.Popups.PlayerCollectionPopup;
using BridaFen.Pulse.Presentation.Popups.Pvp;
using BridaFen.Pulse.Presentation.Popups.Purchase;
using BridaFen.Pulse.Presentation.Popups.Reward;
using BridaFen.Pulse.Presentation.Popups.RuneSwap;
using BridaFen.Pulse.Presentation.Popups.RateGame;
using BridaFen.Pulse.Presentation.Popups.RestartApp;
using BridaFen.Pulse.Presentation.Popups.Selection;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Presentation.Popups.SkillPrep;
using BridaFen.Pulse.Presentation.Popups.SkillTrain;
using BridaFen.Pulse.Presentation.Popups.StageInfo;
using BridaFen.Pulse.Presentation.Popups.StandardHelpPopup;
using BridaFen.Pulse.Presentation.Popups.UnusedSkillPoints;
using BridaFen.Pulse.Presentation.Popups.VesselInfo;
using Zenject;

namespace BridaFen.Pulse.App.Common.Factories
{
  /// <summary>
  /// Every public method returns the base PopupRequestModel. Most build a generic
  /// PopupRequestModel&lt;T&gt; keyed by their request data type and cast it up, so callers never
  /// see the data type.
  /// </summary>
  public class PopupRequestFactory : IPopupRequestFactory
  {
    /// <summary>
    /// Filled by Zenject field injection after construction, not through a constructor. It must be
    /// set before any method that resolves localization keys is called. Those are the OK,
    /// not-enough-funds, yes/no, purchase-confirmation, battle-in-progress, congratulation and
    /// research-hint builders; otherwise they fail with a null reference.
    /// </summary>
    [Inject] private ILocalizationService _localizationService;

    public PopupRequestModel GetSimpleOKPopup(
      string popupName,
      string title,
      string message,
      MessageType popupType,
      Action buttonAction,
      Action onClose,
      bool showCloseButton)
    {
      // The popup type given by the caller is passed straight to the data, so one builder serves
      // every message style that needs a single OK button.
      MessagePopupRequestData data = new MessagePopupRequestData(popupType);
      data.Title = title;
      data.Message = message;
      // The button label is resolved here from a fixed key, while title and message are used as
      // the caller passed them. Callers must localize those two themselves.
      data.AddButton(this._localizationService.GetStringForKey("loc_button_ok"), buttonAction, true);
      // With CloseOnAnyAction set, pressing the single button also closes the popup. The onClose
      // passed to the model then follows buttonAction.
      data.CloseOnAnyAction = true;
      data.ShowCloseButton = showCloseButton;
      return (PopupRequestModel) new PopupRequestModel<MessagePopupRequestData>(popupName, data, onClose, BlockerType.None);
    }

    public PopupRequestModel GetCardDetailsPopup(
      string popupName,
      List<ICharacterProfileStats> characterStatsList,
      int cardIndex,
      List<int> skillLevel,
      Action onClose,
      Action onLoadComplete)
    {
      // The stats list, index and skill levels go to the data unchanged; the method does not check
      // that cardIndex lies within characterStatsList.
      return (PopupRequestModel) new PopupRequestModel<CardSummaryRequestData>(popupName, new CardSummaryRequestData(characterStatsList, cardIndex, skillLevel, onLoadComplete), onClose);
    }

    public PopupRequestModel GetBattleCardDetailsPopup(
      string popupName,
      List<IBattleUnit> battleUnit,
      List<ICharacterProfileStats> characterStats,
      int indexOfCard,
      Action onClose,
      Action onLoadComplete,
      IClassBoost battleClassBoost = null)
    {
      // Builds one skill level per battle unit, in the same order, so the data gets a list
      // parallel to battleUnit.
      List<int> skillLevels = new List<int>();
      // With an empty battleUnit the loop does not run and the list is empty. characterStats is
      // read by the same index as battleUnit, so the two lists must stay aligned.
      for (int index = 0; index < battleUnit.Count; ++index)
      {
        IGamerBattleCharacter battleCharacter = battleUnit[index].GetBattleCharacter();
        // A unit's live battle character takes priority. Only when it has none does the level come
        // from the profile stats at the same index. For example, with three units where only the
        // second has no battle character, the levels are unit0.SkillLevel,
        // characterStats[1].ActiveSkillLevel, unit2.SkillLevel. If characterStats is shorter than
        // battleUnit, that fallback read throws.
        if (battleCharacter != null)
          skillLevels.Add(battleCharacter.SkillLevel);
        else
          skillLevels.Add(characterStats[index].ActiveSkillLevel);
      }
      // battleClassBoost defaults to null and is passed on as is, so callers outside a boosted
      // battle can leave it out.
      return (PopupRequestModel) new PopupRequestModel<CardBattleSummaryRequestData>(popupName, new CardBattleSummaryRequestData(battleUnit, characterStats, indexOfCard, skillLevels, onLoadComplete, battleClassBoost), onClose);
    }

    public PopupRequestModel GetCardRevealPopup(
      string popupName,
      ICharacterProfileStats characterProfile,
      bool showIsNewLabel,
      Action onClose = null,
      Action onLoadComplete = null)
    {
      // onClose is handed both to the request data and to the model, so the reveal popup's own
      // code and the model each hold the same callback.
      return (PopupRequestModel) new PopupRequestModel<CardRevealRequestData>(popupName, new CardRevealRequestData(characterProfile, showIsNewLabel, onLoadComplete, onClose), onClose);
    }

    public PopupRequestModel GetCardFusionPopup(
      string popupName,
      ICharacterProfileStats characterProfile,
      int copies,
      Action onClose = null,
      Action onLoadComplete = null)
    {
      // Same wiring as the reveal popup. The copy count goes to the data unchanged, and onClose
      // again reaches both data and model.
      return (PopupRequestModel) new PopupRequestModel<CardFusionRequestData>(popupName, new CardFusionRequestData(characterProfile, copies, onLoadComplete, onClose), onClose);
    }

    public PopupRequestModel GetDailyRewardPopup(string popupName, Action onClose = null)
    {
      // The data takes no arguments, so the popup must find what it shows by itself. No blocker is
      // drawn (None).
      return (PopupRequestModel) new PopupRequestModel<DailyRewardRequestData>(popupName, new DailyRewardRequestData(), onClose, BlockerType.None);
    }

    public PopupRequestModel GetCardEvolutionPopup(
      string popupName,
      ICharacter previousCharacter,
      ICharacter newCharacter,
      Action onClose = null,
      Action onLoadComplete = null)
    {
      // This data constructor takes onClose before onLoadComplete, the reverse of the reveal and
      // fusion data. Swapping them here would still compile but would mix up the callbacks.
      return (PopupRequestModel) new PopupRequestModel<CardEvolutionRequestData>(popupName, new CardEvolutionRequestData(previousCharacter, newCharacter, onClose, onLoadComplete), onClose);
    }

    public PopupRequestModel GetCardAbsolutionPopup(
      string popupName,
      ICharacter character,
      Action onClose = null,
      Action onLoadComplete = null)
    {
      // Uses the same onClose-then-onLoadComplete order as the evolution data. onClose again also
      // reaches the model.
      return (PopupRequestModel) new PopupRequestModel<CardAbsolutionRequestData>(popupName, new CardAbsolutionRequestData(character, onClose, onLoadComplete), onClose);
    }

    public PopupRequestModel GetCardVesselActivationPopup(
      string popupName,
      ICharacterProfileStats character,
      List<CharacterConstants.StatsType> essencesActivated,
      Action onClose = null)
    {
      // The list of activated stat types is passed by reference to the data. Changes the caller
      // makes to that list afterwards are visible to the popup.
      CardVesselActivationRequestData data = new CardVesselActivationRequestData(character, essencesActivated);
      return (PopupRequestModel) new PopupRequestModel<CardVesselActivationRequestData>(popupName, data, onClose);
    }

    public PopupRequestModel GetFullVesselActivationPopup(
      string popupName,
      ICharacterProfileStats character,
      Action onClose = null)
    {
      // Unlike the partial activation above, the full-activation data needs only the character,
      // with no list of stat types.
      FullVesselActivationRequestData data = new FullVesselActivationRequestData(character);
      return (PopupRequestModel) new PopupRequestModel<FullVesselActivationRequestData>(popupName, data, onClose);
    }

    public PopupRequestModel GetMainMenuPopup(
      string popupName,
      MainMenuRadioMenuType menuType,
      Action onClose = null)
    {
      // The menu type picks which radio menu section the popup shows. No blocker is drawn.
      return (PopupRequestModel) new PopupRequestModel<MainMenuPopupRequestData>(popupName, new MainMenuPopupRequestData(menuType), onClose, BlockerType.None);
    }

    public PopupRequestModel GetPauseMenuPopup(
      string popupName,
      IBattleService battleService,
      Action onQuit = null,
      Action onClose = null,
      Action onLoadComplete = null)
    {
      // onQuit and onLoadComplete live in the data, while onClose goes only to the model. The
      // Blocker type keeps the pause popup modal over the battle.
      return (PopupRequestModel) new PopupRequestModel<PauseMenuPopupRequestData>(popupName, new PauseMenuPopupRequestData(battleService, onQuit, onLoadComplete), onClose, BlockerType.Blocker);
    }

    public PopupRequestModel GetBattleResultPopup(
      string popupName,
      BattleResultRequestData.Parameters parameters,
      Action onClose = null)
    {
      // All result details travel in the nested Parameters object, so adding a field there needs
      // no change to this signature.
      return (PopupRequestModel) new PopupRequestModel<BattleResultRequestData>(popupName, new BattleResultRequestData(parameters), onClose, BlockerType.None);
    }

    public PopupRequestModel GetPurchasePopup(
      string popupName,
      PurchasePopupRequestData.Parameters parameters,
      Action onClose = null)
    {
      // The blocker is left out, so the model's default applies here, unlike most builders that
      // set one explicitly.
      return (PopupRequestModel) new PopupRequestModel<PurchasePopupRequestData>(popupName, new PurchasePopupRequestData(parameters), onClose);
    }

    public PopupRequestModel GetNotEnoughFundsPopUp(
      string popupName,
      string title = "",
      string message = "",
      Action buttonAction = null,
      Action onClose = null)
    {
      // Always uses the Warning type. Title and message default to empty strings and are not
      // localized here, so callers pass text that is ready to show.
      MessagePopupRequestData data = new MessagePopupRequestData(MessageType.Warning);
      data.Title = title;
      data.Message = message;
      data.AddButton(this._localizationService.GetStringForKey("loc_button_ok"), buttonAction, true);
      data.CloseOnAnyAction = true;
      // No blocker is passed, so the model's default blocker applies, unlike the simple OK
      // popup, which uses BlockerType.None.
      return (PopupRequestModel) new PopupRequestModel<MessagePopupRequestData>(popupName, data, onClose);
    }

    public PopupRequestModel GetStageInfoPopup(
      string popupName,
      IStageInfo stageInfo,
      Action onClose = null)
    {
      // Only the stage info object goes to the data. No blocker is drawn.
      return (PopupRequestModel) new PopupRequestModel<StageInfoPopupRequestData>(popupName, new StageInfoPopupRequestData(stageInfo), onClose, BlockerType.None);
    }

    public PopupRequestModel GetYesNoPopup(
      string popupName,
      string title = "",
      string message = "",
      Action onAccept = null,
      Action onCancel = null,
      MessageType type = MessageType.Information,
      string acceptButtonLabel = "loc_generic_accept",
      string cancelButtonLabel = "loc_generic_cancel")
    {
      // The Warning type given to the constructor is replaced two lines later by the type
      // argument. The popup's final Type is therefore whatever the caller passes, Information by
      // default.
      MessagePopupRequestData data = new MessagePopupRequestData(MessageType.Warning);
      data.Title = title;
      data.Message = message;
      data.Type = type;
      // The label parameters are localization keys, not text; both are resolved here. The accept
      // button gets false and the cancel button true as the last AddButton argument, the same true
      // the single-button builders use.
      data.AddButton(this._localizationService.GetStringForKey(acceptButtonLabel), onAccept, false);
      data.AddButton(this._localizationService.GetStringForKey(cancelButtonLabel), onCancel, true);
      data.CloseOnAnyAction = true;
      // With the close button hidden and no onClose passed to the model, the two buttons are the
      // expected ways out. CloseOnAnyAction makes either of them close the popup.
      data.ShowCloseButton = false;
      return (PopupRequestModel) new PopupRequestModel<MessagePopupRequestData>(popupName, data);
    }

    public PopupRequestModel GetVesselInfoPopup(
      string popupName,
      int affinityRequirement,
      int classRequirement,
      int rarityRequirement,
      Action onClose = null)
    {
      // The parameters arrive as affinity, class, rarity but are handed to the data as rarity,
      // class, affinity. Keep this order if either signature changes.
      return (PopupRequestModel) new PopupRequestModel<VesselInfoPopupRequestData>(popupName, new VesselInfoPopupRequestData(rarityRequirement, classRequirement, affinityRequirement), onClose, BlockerType.None);
    }

    public PopupRequestModel GetLoadingPopup(
      string popupName,
      float delay,
      string loadingText,
      Action onBackButton,
      Action onClose)
    {
      // onBackButton belongs to the data, so the loading popup's back handling is kept apart from
      // the close callback on the model. The delay is passed through unchanged.
      return (PopupRequestModel) new PopupRequestModel<LoadingPopupRequestData>(popupName, new LoadingPopupRequestData(delay, loadingText, onBackButton), onClose, BlockerType.None);
    }

    public PopupRequestModel GetActiveSkillDescriptorsPopupData(
      string popupName,
      IActiveSkillDescriptors[] descriptors,
      Action onClose = null)
    {
      // The descriptor array is passed by reference. The Blocker type makes this popup modal.
      return (PopupRequestModel) new PopupRequestModel<ActiveSkillDescriptorsPopupRequestData>(popupName, new ActiveSkillDescriptorsPopupRequestData(descriptors), onClose, BlockerType.Blocker);
    }

    public PopupRequestModel GetPlayerCollectionPopup(
      string popupName,
      List<ICharacterProfileStats> characterList,
      bool closeOnCardClick,
      string caller,
      Action<ICharacterProfileStats> onCardClick,
      Action onClose = null)
    {
      // The data constructor order (list, caller, click handler, close flag) differs from this
      // method's parameters. The caller string is passed on unchanged.
      return (PopupRequestModel) new PopupRequestModel<PlayerCollectionPopupRequestData>(popupName, new PlayerCollectionPopupRequestData(characterList, caller, onCardClick, closeOnCardClick), onClose, BlockerType.Blocker);
    }

    public PopupRequestModel GetCardBackDetailsPopup(
      string popupName,
      ICardBacks cardBack,
      Action<ICardBacks> equippedCardBackCallback,
      Action onClose = null)
    {
      // The card back, rune and essence details all share CollectionPopupRequestData, built
      // through a named static factory for each kind. Only the card back variant takes an equip
      // callback.
      return (PopupRequestModel) new PopupRequestModel<CollectionPopupRequestData>(popupName, CollectionPopupRequestData.CardBackDetails(cardBack, equippedCardBackCallback), onClose, BlockerType.None);
    }

    public PopupRequestModel GetRuneDetailsPopup(
      string popupName,
      IRuneProfile runeProfile,
      Action<IRuneProfile> unequippedRuneCallback,
      Action onClose = null)
    {
      // The rune variant takes an unequip callback where the card back variant takes an equip
      // callback; both receive the item they were built for.
      return (PopupRequestModel) new PopupRequestModel<CollectionPopupRequestData>(popupName, CollectionPopupRequestData.RuneDetails(runeProfile, unequippedRuneCallback), onClose, BlockerType.None);
    }

    public PopupRequestModel GetEssenceDetailsPopup(
      string popupName,
      ISouls essence,
      Action onClose = null)
    {
      // The essence variant takes no callback at all, so the popup can only be viewed and closed.
      return (PopupRequestModel) new PopupRequestModel<CollectionPopupRequestData>(popupName, CollectionPopupRequestData.EssenceDetails(essence), onClose, BlockerType.None);
    }

    public PopupRequestModel GetNewsPopup(
      string popupName,
      NewsPopupRequestData.Parameters parameters,
      Action onClose = null)
    {
      // Like the purchase popup, no blocker is given, so the model default applies.
      return (PopupRequestModel) new PopupRequestModel<NewsPopupRequestData>(popupName, new NewsPopupRequestData(parameters), onClose);
    }

    public PopupRequestModel GetRuneSwapConfirmPopup(
      string popupName,
      ICharacter character,
      Action<ICharacter> onConfirm,
      Action onClose = null)
    {
      // onConfirm receives the character the data was built with. The Blocker type keeps the
      // confirmation modal.
      return (PopupRequestModel) new PopupRequestModel<RuneSwapPopupRequestData>(popupName, new RuneSwapPopupRequestData(character, onConfirm), onClose, BlockerType.Blocker);
    }

    public PopupRequestModel GetDialogPopup(
      string popupName,
      IDialog dialogModel,
      Action onClose = null)
    {
      // The dialog model is passed through as is. No blocker is drawn.
      return (PopupRequestModel) new PopupRequestModel<DialogPopupRequestData>(popupName, new DialogPopupRequestData(dialogModel), onClose, BlockerType.None);
    }

    public PopupRequestModel GetAssignNicknamePopup(string popupName, Action onClose = null)
    {
      // The assign-nickname data has no arguments. The entered name is handled by the popup
      // itself, while confirmation is a separate popup built just below.
      return (PopupRequestModel) new PopupRequestModel<AssignNicknamePopupRequestData>(popupName, new AssignNicknamePopupRequestData(), onClose, BlockerType.None);
    }

    public PopupRequestModel GetConfirmNicknamePopup(
      string popupName,
      string requestedNickname,
      Action<string> onNickNameConfirmed,
      Action onNicknameRejected,
      Action onClose = null)
    {
      // The requested nickname is stored in the data. On confirmation the callback receives a
      // string, on rejection a plain Action, and onClose stays on the model.
      return (PopupRequestModel) new PopupRequestModel<ConfirmNicknamePopupRequestData>(popupName, new ConfirmNicknamePopupRequestData(requestedNickname, onNickNameConfirmed, onNicknameRejected), onClose, BlockerType.None);
    }

    public PopupRequestModel GetRewardCutinPopup(
      string popupName,
      RewardsCutinPopupRequestData.Parameters parameters,
      Action onClose = null)
    {
      // A request is built only for valid parameters.
      if (parameters.IsValid)
        return (PopupRequestModel) new PopupRequestModel<RewardsCutinPopupRequestData>(popupName, new RewardsCutinPopupRequestData(parameters), onClose, BlockerType.None);
      // For invalid parameters onClose runs at once, while the method is still running, as if the
      // popup had already closed, and no model is built.
      Action action = onClose;
      if (action != null)
        action();
      // Callers must handle this null return; passing it on as a request without a check would
      // fail.
      return (PopupRequestModel) null;
    }

    public PopupRequestModel GetPvpSeasonResultPopup(
      string popupName,
      PvpSeasonResultPopupRequestData.Parameters parameters,
      Action onClose = null)
    {
      // Season result details travel in the nested Parameters object. No blocker is drawn.
      return (PopupRequestModel) new PopupRequestModel<PvpSeasonResultPopupRequestData>(popupName, new PvpSeasonResultPopupRequestData(parameters), onClose, BlockerType.None);
    }

    public PopupRequestModel GetRateGamePopup(
      string popupName,
      Action onClose = null)
    {
      // Takes no input besides the name and close callback.
      return (PopupRequestModel) new PopupRequestModel<RateGamePopupRequestData>(popupName, new RateGamePopupRequestData(), onClose, BlockerType.None);
    }

    public PopupRequestModel GetCurrencyInfoPopup(
      string popupName,
      long itemId,
      Action onClose = null,
      Action onLoadComplete = null)
    {
      // As with the reveal popup, onClose is given both to the data and to the model, together
      // with onLoadComplete.
      return (PopupRequestModel) new PopupRequestModel<CurrencyInfoPopupRequestData>(popupName, new CurrencyInfoPopupRequestData(itemId, onClose, onLoadComplete), onClose, BlockerType.None);
    }

    public PopupRequestModel GetCurrencyPurchasePopup(
      string popupName,
      BankConstants.ProductType productType,
      long itemId,
      Action onClose = null,
      Action onLoadComplete = null)
    {
      // The product type from the bank constants, together with the item id, tells the popup what
      // can be bought.
      return (PopupRequestModel) new PopupRequestModel<CurrencyPurchaseRequestData>(popupName, new CurrencyPurchaseRequestData(productType, itemId, onClose, onLoadComplete), onClose, BlockerType.None);
    }
    
    public PopupRequestModel GetSkillPrepPopup(
      string popupName,
      IGamerDeck gamerDeck,
      bool shouldShowFooter,
      bool shouldShowHeader,
      Action onClose)
    {
      // The header and footer flags go to the data unchanged, so the same prep popup can be shown
      // with or without its frame.
      return (PopupRequestModel) new PopupRequestModel<SkillPrepPopupRequestData>(popupName, new SkillPrepPopupRequestData(gamerDeck, shouldShowFooter, shouldShowHeader), onClose, BlockerType.Blocker);
    }

    public PopupRequestModel GetDeckBalancePopup(
      string popupName,
      IGamerDeck gamerDeck,
      Action onClose)
    {
      // This builder uses the CloseOnClick blocker, the one blocker type here besides None and
      // Blocker.
      return (PopupRequestModel) new PopupRequestModel<DeckBalancePopupRequestData>(popupName, new DeckBalancePopupRequestData(gamerDeck), onClose, BlockerType.CloseOnClick);
    }

    public PopupRequestModel GetUnusedSkillPointsPopup(
      string popupName,
      Action onBattleButtonClicked,
      Action onDeckEditClicked)
    {
      // The data constructor takes the deck-edit callback first and the battle callback second,
      // the reverse of this method's parameters. No onClose is passed to the model.
      return (PopupRequestModel) new PopupRequestModel<UnusedSkillPointsPopupRequestData>(popupName, new UnusedSkillPointsPopupRequestData(onDeckEditClicked, onBattleButtonClicked), blocker: BlockerType.Blocker);
    }

    public PopupRequestModel GetPurchaseConfirmationPopup(
      string popupName,
      string title = "",
      string message = "",
      Action onAccept = null,
      Action onCancel = null)
    {
      // Fixed PurchaseConfirmation type with accept and cancel labels resolved from fixed keys.
      // Title and message still come from the caller as ready text.
      MessagePopupRequestData data = new MessagePopupRequestData(MessageType.PurchaseConfirmation);
      data.Title = title;
      data.Message = message;
      data.AddButton(this._localizationService.GetStringForKey("loc_generic_accept"), onAccept, false);
      data.AddButton(this._localizationService.GetStringForKey("loc_generic_cancel"), onCancel, true);
      data.CloseOnAnyAction = true;
      // ShowCloseButton is not set and no onClose is passed, so only the data's defaults and the
      // two buttons decide how the popup can be closed.
      return (PopupRequestModel) new PopupRequestModel<MessagePopupRequestData>(popupName, data);
    }
    
    public PopupRequestModel GetBattleInProgressErrorPopup(
      Action onAccept,
      Action onClose)
    {
      // The popup name is fixed to "StandardPopup", and title, message and button label all come
      // from fixed localization keys, so callers supply only the callbacks.
      MessagePopupRequestData data = new MessagePopupRequestData(MessageType.Conflict);
      data.Title = this._localizationService.GetStringForKey("loc_in_battle_popup_title");
      data.Message = this._localizationService.GetStringForKey("loc_error_message_in_battle");
      // The single button passes false as the last AddButton argument, unlike the OK buttons
      // elsewhere that pass true.
      data.AddButton(this._localizationService.GetStringForKey("loc_in_battle_popup_button"), onAccept, false);
      data.CloseOnAnyAction = true;
      return (PopupRequestModel) new PopupRequestModel<MessagePopupRequestData>("StandardPopup", data, onClose, BlockerType.None);
    }
    
    public PopupRequestModel GetBundlePurchaseCongratsPopup(Action buttonAction, Action onClose)
    {
      MessagePopupRequestData data = new MessagePopupRequestData(MessageType.Congratulation);
      // The bundle and shop item congratulation builders use the same title key and differ only in
      // the message key.
      data.Title = this._localizationService.GetStringForKey("loc_bundle_purchase_delivery_sub_title");
      data.Message = this._localizationService.GetStringForKey("loc_bundle_purchase_delivery_body");
      data.AddButton(this._localizationService.GetStringForKey("loc_button_ok"), buttonAction, true);
      data.CloseOnAnyAction = true;
      // The close button is hidden, so the OK button is the visible way out. CloseOnAnyAction
      // makes that button close the popup.
      data.ShowCloseButton = false;
      return (PopupRequestModel) new PopupRequestModel<MessagePopupRequestData>("StandardPopup", data, onClose, BlockerType.None);
    }

    public PopupRequestModel GetShopItemPurchaseCongratsPopup(Action buttonAction, Action onClose)
    {
      MessagePopupRequestData data = new MessagePopupRequestData(MessageType.Congratulation);
      // Shares its title key with the bundle congratulation popup above; only the message key
      // differs.
      data.Title = this._localizationService.GetStringForKey("loc_bundle_purchase_delivery_sub_title");
      data.Message = this._localizationService.GetStringForKey("loc_item_purchase_delivery_body");
      data.AddButton(this._localizationService.GetStringForKey("loc_button_ok"), buttonAction, true);
      data.CloseOnAnyAction = true;
      data.ShowCloseButton = false;
      return (PopupRequestModel) new PopupRequestModel<MessagePopupRequestData>("StandardPopup", data, onClose, BlockerType.None);
    }

    public PopupRequestModel GetShopBundleDetailPopup(
      string popupName,
      ShopBundleDetailRequestData.Parameters parameters,
      Action onClose = null)
    {
      // Bundle details travel in the nested Parameters object. No blocker is drawn.
      return (PopupRequestModel) new PopupRequestModel<ShopBundleDetailRequestData>(popupName, new ShopBundleDetailRequestData(parameters), onClose, BlockerType.None);
    }

    public PopupRequestModel GetShopPopupModel(
      ShopPopupRequestData.Parameters parameters,
      Action onClose,
      BlockerType blockerType)
    {
      // The popup name is fixed to "ShopPopup". The blocker is left to the caller, the only
      // builder here that takes one as a parameter.
      return (PopupRequestModel) new PopupRequestModel<ShopPopupRequestData>("ShopPopup", new ShopPopupRequestData(parameters), onClose, blockerType);
    }

    public PopupRequestModel GetShopItemPurchaseConfirmationPopup(
      ShopPopupShopItemData item,
      Action onAccept,
      Action onCancel)
    {
      // onCancel is assigned both as the cancel and the close event, so closing the popup any
      // other way acts like a cancel. No blocker or onClose is given to the model.
      return (PopupRequestModel) new PopupRequestModel<ShopItemPurchasePopupRequestData>("ShopItemPurchasePopup", new ShopItemPurchasePopupRequestData(item)
      {
        AcceptEvent = onAccept,
        CancelEvent = onCancel,
        CloseEvent = onCancel
      });
    }

    public PopupRequestModel GetSkillTrainPopup(
      string popupName,
      ICharacterProfileStats character,
      Action<int> onAccept,
      Action onCancel)
    {
      // The skill train and fusion train builders build the same data type and differ only in the
      // boolean they pass, true here and false below.
      return (PopupRequestModel) new PopupRequestModel<SkillTrainPopupRequestData>(popupName, new SkillTrainPopupRequestData(character, true, onAccept, onCancel));
    }

    public PopupRequestModel GetFusionTrainPopup(
      string popupName,
      ICharacterProfileStats character,
      Action<int> onAccept,
      Action onCancel)
    {
      // Same as the skill train builder except for the false flag, so both flows share one popup
      // type.
      return (PopupRequestModel) new PopupRequestModel<SkillTrainPopupRequestData>(popupName, new SkillTrainPopupRequestData(character, false, onAccept, onCancel));
    }

    public PopupRequestModel GetSkillTrainCutin(
      string popupName,
      ICharacterProfileStats characterProfileStats,
      int copies,
      Action onClose)
    {
      // The close callback goes to the data, not the model, so this cutin's model has no onClose
      // of its own.
      return (PopupRequestModel) new PopupRequestModel<SkillTrainCutinRequestData>(popupName, new SkillTrainCutinRequestData(characterProfileStats, copies, onClose));
    }

    public PopupRequestModel GetSimpleDecisionPopup(
      string title,
      string message,
      Action onAccept,
      Action onCancel)
    {
      // The popup name is fixed. Title and message are used as given, with no localization step
      // here.
      return (PopupRequestModel) new PopupRequestModel<SimpleDecisionPopupRequestData>("SimpleDecisionPopup", new SimpleDecisionPopupRequestData(title, message, onAccept, onCancel));
    }

    public PopupRequestModel GetGridSelectionPopup(
      string popupName,
      string title,
      string noButtonText,
      string yesButtonText,
      EnhancedScrollerDynamicPropertySetter scrollerPropSetter,
      GridSelectionController gridSelectionController,
      Action<int> onAccept,
      Action onCancel,
      int selectedIdx)
    {
      // selectedIdx is passed on unchanged. onAccept receives an int, and the scroller setter and
      // grid controller objects are handed to the data by reference.
      return (PopupRequestModel) new PopupRequestModel<GridSelectionPopupRequestData>(popupName, new GridSelectionPopupRequestData(title, noButtonText, yesButtonText, scrollerPropSetter, gridSelectionController, onAccept, onCancel, selectedIdx), blocker: BlockerType.None);
    }

    public PopupRequestModel GetGuildMemberPopup(
      IGuildMember member,
      IPermission permission,
      Action<IGuildMember> onPromote,
      Action<IGuildMember> onDemote,
      Action<IGuildMember> onKick,
      Action onAccept,
      Action onCancel)
    {
      // The member and pending-member builders share the popup name and data type but call
      // different data constructors. This one takes promote, demote and kick callbacks plus plain
      // accept and cancel.
      return (PopupRequestModel) new PopupRequestModel<GuildMemberPopupRequestData>("GuildMemberPopup", new GuildMemberPopupRequestData(member, permission, onPromote, onDemote, onKick, onAccept, onCancel));
    }

    public PopupRequestModel GetGuildPendingMemberPopup(
      IGuildMember member,
      IPermission permission,
      Action<IGuildMember> onAccept,
      Action<IGuildMember> onDecline)
    {
      // For a pending member the accept and decline callbacks receive the member, and no promote,
      // demote or kick actions are given.
      return (PopupRequestModel) new PopupRequestModel<GuildMemberPopupRequestData>("GuildMemberPopup", new GuildMemberPopupRequestData(member, permission, onAccept, onDecline));
    }
    
    public PopupRequestModel GetGuildInfoPopup(
      string popupName,
      long guildId,
      Action onAccept,
      Action onCancel)
    {
      // Only the guild id reaches the data, so the popup must load the guild's details itself. No
      // blocker is drawn.
      return (PopupRequestModel) new PopupRequestModel<GuildInfoPopupRequestData>(popupName, new GuildInfoPopupRequestData(guildId, onAccept, onCancel), blocker: BlockerType.None);
    }

    public PopupRequestModel GetLanguagePickerPopup(
      string popupName,
      BridaFenLocalizationDefinition.Language currentLanguage,
      BridaFenLocalizationDefinition.Language[] availableLanguages)
    {
      // The array of available languages is passed by reference. The Blocker type makes the picker
      // modal.
      return (PopupRequestModel) new PopupRequestModel<LanguagePickerPopupRequestData>(popupName, new LanguagePickerPopupRequestData(currentLanguage, availableLanguages), blocker: BlockerType.Blocker);
    }

    public PopupRequestModel GetRestartAppPopup(
      string popupName,
      string title,
      string description)
    {
      // Title and description are used as given. The Blocker type keeps the popup modal.
      return (PopupRequestModel) new PopupRequestModel<RestartAppPopupRequestData>(popupName, new RestartAppPopupRequestData(title, description), blocker: BlockerType.Blocker);
    }

    public PopupRequestModel GetChatPopup(
      string popupName)
    {
      // Uses the non-generic model with no request data, so the chat popup receives nothing but
      // its name.
      return new PopupRequestModel(popupName, blocker: BlockerType.None);
    }

    public PopupRequestModel GetResearchTreeUnlockHintPopup(string titleLoc, string messageLoc)
    {
      // Unlike the other message builders, titleLoc and messageLoc are keys resolved here. The
      // MessageType.None type and the empty button, which takes only a label and no callback, make
      // a plain hint.
      MessagePopupRequestData popupRequestData = new MessagePopupRequestData(MessageType.None);
      popupRequestData.Title = this._localizationService.GetStringForKey(titleLoc);
      popupRequestData.Message = this._localizationService.GetStringForKey(messageLoc);
      // CloseOnAnyAction is not set here, so what the empty OK button does is left to the data's
      // defaults.
      popupRequestData.AddEmptyButton(this._localizationService.GetStringForKey("loc_button_ok"));
      return (PopupRequestModel) new PopupRequestModel<MessagePopupRequestData>("StandardPopup", popupRequestData, blocker: BlockerType.None);
    }

    public PopupRequestModel GetStandardHelpPopup(string popupName, IHelpContents contents)
    {
      // The false flag is passed to the data unchanged. Contents are handed over by reference.
      StandardHelpPopupRequestData data = new StandardHelpPopupRequestData(contents, false);
      return (PopupRequestModel) new PopupRequestModel<StandardHelpPopupRequestData>(popupName, data, blocker: BlockerType.None);
    }

    public PopupRequestModel GetPlayerSelectPopup(Action<long> onAccept, Action onCancel)
    {
      PlayerSelectPopupRequestData data = new PlayerSelectPopupRequestData(onAccept);
      // Returned directly without a cast; onCancel becomes the model's close callback, while
      // onAccept receives the chosen id as a long.
      return new PopupRequestModel<PlayerSelectPopupRequestData>("PlayerSelectPopup", data, onCancel);
    }
  }
}
