/*
 * Sets up a training popup in one of two modes chosen by isSkillTrain: skill training uses a soul
 * essence, and fusion training uses a copy of a matching card. Initialize builds five tier
 * descriptions, the amount range and owned count, and picks which item to show. It then hands
 * Accept and Close to the view. Accept sends the training request through the character service,
 * guarded by requestInProgress. In fusion mode it first checks that the card to use is in no deck
 * and in no research. The success callbacks report the levels gained through AcceptEvent and close
 * the popup.
 */
using System;
using System.Collections.Generic;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.EssenceModule.Service;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups.SkillTrain;
using BridaFen.Pulse.Presentation.Popups.UnusedSkillPoints;
using BridaFen.Pulse.Presentation.Views.SkillTrain;
using UnityEngine;
using Zenject;
using CardClassEnum = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.CardClass;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class SkillTrainPopupController : BaseModelPopupController<SkillTrainPopupModel, SkillTrainPopupRequestData>
    {
        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private ICharacterService _characterService;
        [Inject]
        private IEssenceService _essenceService;
        [Inject]
        private IDataModelService _dataModelService;
        [Inject]
        private IGamerService _gamerService;
        [Inject]
        private IDeckService _deckService;
        [Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private IPopupService _popupService;
        [Inject]
        private IResearchService _researchService;

        [SerializeField]
        private SkillTrainPopupView popupView;
        [SerializeField]
        private BaseEssenceView essenceView;
        [SerializeField]
        private BaseCardController cardView;

        /// <summary>
        /// Set only in fusion mode by Initialize and read by Accept; null means no matching card
        /// was found, and Accept then just closes.
        /// </summary>
        private ICharacter characterToUse = null;
        /// <summary>
        /// Blocks repeat Accept calls while a training request is pending; only the two success
        /// callbacks reset it.
        /// </summary>
        private bool requestInProgress = false;

        public override void Initialize()
        {
            base.Initialize();

            List<String> descriptions = new List<string>();
            int minUsedAmountValue = 1;
            int maxUsedAmountValue = 5;
            // Same value in both modes; only the minimum and maximum differ per mode.
            int remainingEssencesOrCards = 5;
            int currentOwned = 0;

            if (_modelData.isSkillTrain)
            {
                var skill = _modelData.profileStats.ActiveSkill;
                // One line per skill level 1 to 5, each showing the skill's localized description
                // at that level.
                for (int i = 1; i <= 5; i++)
                {
                    string text = _localizationService.GetStringForKey("loc_skill_train_popup_skill_description");
                    var skilDescription = string.Format(text, i, skill.GetLocalizedDescriptionWithLevelAndCharacter(i, _modelData.profileStats));
                    descriptions.Add(skilDescription);
                }

                // The amount range starts at the character's current skill level.
                minUsedAmountValue = _modelData.profileStats.ActiveSkillLevel;

                ISouls corrSoulForTraining = null;
                var soul_models = _dataModelService.GetDictionaryMasterDataModel<ISouls>();
                if (soul_models != null)
                {
                    // No break, so if several warrior souls exist the last one enumerated is used.
                    foreach (var soul in soul_models.Values)
                    {
                        if (soul.CardClassEnum == CardClassEnum.Warrior)
                            corrSoulForTraining = soul;
                    }
                }

                if (corrSoulForTraining != null)
                {
                    // Player essences are initialized before the lookup; currentOwned stays 0 if
                    // the gamer holds none of this soul.
                    _essenceService.InitializePlayerEssences();
                    var gamerSoul = _essenceService.GetGamerSoulById(corrSoulForTraining.Id);
                    if (gamerSoul != null)
                        currentOwned = gamerSoul.Num;
                    ShowEssence(corrSoulForTraining);
                }
            }
            else
            {
                var fusionMinimum = _modelData.profileStats.MinMaxLevel;
                // Integer division by 4 splits the range into five tiers that include both ends.
                // For example, MinMaxLevel 40 and MaxMaxLevel 80 give step 10 and tiers 40, 50,
                // 60, 70, 80. With 40 to 82 the step is still 10, so the last tier shows 80.
                int step = ((_modelData.profileStats.MaxMaxLevel - _modelData.profileStats.MinMaxLevel) / 4);
                for (int i = 0; i < 5; i++)
                {
                    string text = _localizationService.GetStringForKey("loc_skill_train_popup_level_description");
                    var levelDescription = string.Format(text, i + 1, fusionMinimum + step * i);
                    descriptions.Add(levelDescription);
                }

                // Fusion mode starts one above the current fusion level and passes -1 as the
                // maximum to the view.
                minUsedAmountValue = _modelData.profileStats.Fusion + 1;

                maxUsedAmountValue = -1;

                characterToUse = null;

                var character_models = _dataModelService.GetDictionaryMasterDataModel<ICharacter>();
                if (character_models != null)
                {
                    foreach (var character in character_models.Values)
                    {
                        // Matches cards of the same rarity and the warrior class; with no break
                        // the last match wins.
                        if (character.Rarity == _modelData.profileStats.Rarity && character.CardClassEnum == CardClassEnum.Warrior)
                        {
                            characterToUse = character;
                        }
                    }
                }

                if (characterToUse != null)
                {
                    if (_gamerService.GamerHasCharacter(characterToUse.Id))
                    {
                        var character = _characterService.GetCharacterProfileStatsById(characterToUse.Id);
                        if (character != null)
                            currentOwned = character.Fusion + 1;
                    }

                    ShowCharacter(characterToUse);
                }
            }

            // The localization keys for the four labels are picked per mode and resolved by the
            // view.
            var titleText = _modelData.isSkillTrain ? "loc_train_popup_title_label_skill" : "loc_train_popup_title_label_fusion";
            var descriptionText = _modelData.isSkillTrain ? "loc_train_popup_description_label_skill" : "loc_train_popup_description_label_fusion";
            var firstDividerText = _modelData.isSkillTrain ? "loc_train_popup_first_divider_label_skill" : "loc_train_popup_first_divider_label_fusion";
            var secondDividerText = _modelData.isSkillTrain ? "loc_train_popup_second_divider_label_skill" : "loc_train_popup_second_divider_label_fusion";

            popupView.Initialize(descriptions, minUsedAmountValue, maxUsedAmountValue, remainingEssencesOrCards,
                                            currentOwned, titleText, descriptionText, firstDividerText,
                                            secondDividerText, Accept, Close);
        }

        private void Accept(int usedAmount)
        {
            // Repeated taps while a request is pending are ignored.
            if (requestInProgress)
            {
                return;
            }
            // Choosing zero closes the popup without sending a request.
            if (usedAmount == 0)
            {
                Close();
                return;
            }

            if (_modelData.isSkillTrain)
            {
                _characterService.TrainSkillLevel(_modelData.profileStats.Id, usedAmount, OnTrainSkillLevelSuccess);
                requestInProgress = true;
            }
            else
            {
                bool isCardInUse = false;

                // With no fusion card there is nothing to consume, so the popup just closes.
                if (characterToUse == null)
                {
                    Close();
                    return;
                }

                // Check if fusion card was in use
                for (int i = 0; i < _deckService.GamerDecks.Length; i++)
                {
                    // Every deck is checked; a single deck holding the card marks it in use.
                    if (_deckService.GamerDecks[i].HasCharacter(characterToUse.Id))
                    {
                        isCardInUse = true;
                    }
                }

                // The error popup is pushed on top and this popup stays open, so the player can
                // change decks and retry.
                if (isCardInUse)
                {
                    string titleText = _localizationService.GetStringForKey("loc_fusion_card_in_use_popup_title");
                    string messageText = _localizationService.GetStringForKey(
                        "loc_fusion_card_in_use_popup_message", characterToUse.LocalizedName);
                    var message = _popupRequestService.GetSimpleOKErrorPopup("StandardPopup", titleText, messageText);
                    _popupService.Push(message, LoadingType.TimeBasedSpinnerOverlay);
                    return;
                }

                // Check if card was in research
                var researchId = _researchService.GetAssignedResearch(characterToUse.Id);
                // Fusion is only sent when the card has no assigned research; otherwise an error
                // popup explains why and no request is made.
                if (researchId == Const.NO_RESEARCH_IN_PROGRESS)
                {
                    // Fusion Level
                    _characterService.TrainFusionLevel(_modelData.profileStats.Id, usedAmount, OnTrainFusionLevelSuccess);
                    requestInProgress = true;
                }
                else
                {
                    string titleText = _localizationService.GetStringForKey("loc_card_in_research_title");
                    string messageText = _localizationService.GetStringForKey(
                        "loc_card_in_research_message", characterToUse.LocalizedName);
                    var message = _popupRequestService.GetSimpleOKErrorPopup("StandardPopup", titleText, messageText);
                    _popupService.Push(message, LoadingType.TimeBasedSpinnerOverlay);
                }
            }
        }

        private void OnTrainFusionLevelSuccess(CharacterFusionTrainResponse response)
        {
            requestInProgress = false;
            // Levels gained, e.g. FusionLevelBefore 2 and FusionLevel 5 give 3, are passed to
            // AcceptEvent before closing.
            var addedFusion = response.FusionLevel - response.FusionLevelBefore;
            if (_modelData.AcceptEvent != null)
            {
                _modelData.AcceptEvent(addedFusion);
            }
            Close();
        }

        private void OnTrainSkillLevelSuccess(CharacterSkillTrainResponse response)
        {
            requestInProgress = false;
            // Skill levels gained, e.g. StartLevel 2 and NewLevel 4 give 2, go through the same
            // AcceptEvent as fusion.
            var addedFusion = response.NewLevel - response.StartLevel;
            if (_modelData.AcceptEvent != null)
            {
                _modelData.AcceptEvent(addedFusion);
            }
            Close();
        }

        /// <summary>
        /// Shows the specified soul in popup instead of the general icon.
        /// </summary>
        /// <param name="soul">Soul.</param>
        private void ShowEssence(ISouls soul)
        {
            // Each view is null-checked, so the popup works with either one missing.
            if (essenceView != null)
            {
                essenceView.gameObject.SetActive(true);
                essenceView.Init(soul);
            }
            if (cardView != null)
            {
                cardView.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows a card as a training item for fusion.
        /// </summary>
        /// <param name="card">Card's data.</param>
        private void ShowCharacter(ICharacter card)
        {
            if (essenceView != null)
            {
                essenceView.gameObject.SetActive(false);
            }
            if (cardView != null)
            {
                // The card view is activated before updating so it shows the fusion candidate in
                // place of the essence.
                cardView.gameObject.SetActive(true);
                cardView.UpdateCharacter(card, false);
            }
        }
    }
}
