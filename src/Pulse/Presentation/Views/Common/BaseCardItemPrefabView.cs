/*
 * Fills a card display prefab with a character's name, active skill, attributes and card art, plus
 * optional fusion and new-card markers. SetData stores the character id, whether to show profile
 * stats and a quantity, then ConfigureCharacter loads the max-level character. SetupUI then takes
 * one of two paths: profile stats with fusion level and quantity, or the max-level character with
 * the fusion group and new mark hidden. Both paths go through SetCharacterProfile, which sets
 * currentCard, and SetupCardVisual then draws that card.
 */
using System;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.Common {

	public class BaseCardItemPrefabView : MonoBehaviour
	{
		[Inject]
		private ICharacterService _characterService;

		[Inject]
		private ILocalizationService _localizationService;

		[SerializeField] private Text cardName;
		[SerializeField] private BaseCardController cardController;
		[SerializeField] private Text skillName;
		[SerializeField] private Text skillDescription;
		[SerializeField] private GameObject newCardMark;
		[SerializeField] private CardAttributesDisplayView cardAttributes;
		[SerializeField] private GameObject fusedGroup;
		[SerializeField] private Text currentFusedLevel;
		[SerializeField] private Text fusedLabel;

		[SerializeField]
		private CharacterConstants.CardResolution assetResolution = CharacterConstants.CardResolution.Low_Res;
		
		[SerializeField]
		private CharacterConstants.CharacterAssetType assetType = CharacterConstants.CharacterAssetType.Full;
		
        private long CurrentCharacterId;
        protected ICharacterProfileStats currentCard;
		bool ShowCharacterProfile;
		int Quantity;
        public Action ClickOnItemEvent;

        public void SetData(long charId, bool showCharacterProfile = false, int quantity = 0)
        {
            CurrentCharacterId = charId;
			ShowCharacterProfile = showCharacterProfile;
			Quantity = quantity;
            ConfigureCharacter();
        }

		protected void ConfigureCharacter()
		{
			// An id of -1 leaves the prefab as it was and makes no service call.
			if (CurrentCharacterId == -1)
			{
				return;
			}

			SetupUI(_characterService.GetMaxLevelCharacter(CurrentCharacterId));
		}

		void SetupUI(Domain.Models.ICharacter character)
		{
			if (fusedGroup != null) {
				// The label is reset from the localized key on every setup, so the " xN" suffix
				// added later does not pile up across calls.
				fusedLabel.text = _localizationService.GetStringForKey("ui_fusion_stats");
			}

			if (ShowCharacterProfile)
			{
				SetCharacter(_characterService.GetCharacterProfileStatsById(character.Id, false), Quantity);
			}
			else
			{
				SetCharacter(character);
			}
			SetupCardVisual();
		}

		void SetCharacter(ICharacterProfileStats characterProfileStats, int quantity)
		{
			SetCharacterProfile(characterProfileStats);
			if (fusedGroup != null)
			{
				// Example: Fusion 2 with quantity 3 adds " x3", sets level text "3" and shows the
				// fusion group and new mark, since 2 + 1 equals 3. Fusion 0 with quantity 1 adds
				// no suffix and hides the group, but still shows the new mark.
				if (quantity > 1)
				{
					fusedLabel.text += " x" + quantity;
				}
				currentFusedLevel.text = (characterProfileStats.Fusion + 1).ToString();
				fusedGroup.SetActive(characterProfileStats.Fusion > 0);
			}
			if (newCardMark != null) {
				newCardMark.SetActive(characterProfileStats.Fusion + 1 == quantity);
			}
		}

		void SetCharacter(Domain.Models.ICharacter character)
		{
			SetCharacterProfile(_characterService.GetMaxLevelCharacter(character.Id));
			if (fusedGroup != null) {
				fusedGroup.SetActive(false);
			}
			if (newCardMark != null) {
				newCardMark.SetActive(false);
			}
		}

		void SetCharacterProfile(ICharacterProfileStats characterProfileStats)
		{
			// currentCard is stored here because SetupCardVisual, which runs after this, draws
			// from it.
			currentCard = characterProfileStats;

			cardName.text = characterProfileStats.LocalizedName;

			Domain.Models.IActiveSkill activeSkill = characterProfileStats.ActiveSkill;

			skillName.text = activeSkill.LocalizedName;
			skillDescription.text = activeSkill.GetLocalizedDescriptionWithLevelAndCharacter(5, characterProfileStats);
			cardAttributes.Init(characterProfileStats);
		}

		void SetupCardVisual()
		{
			// Asset type and resolution come from this prefab's serialized fields and are applied
			// before UpdateCharacter draws currentCard.
			this.cardController.AssetType = assetType;
			this.cardController.AssetResolution = assetResolution;

			this.cardController.ShowOpacity(false);

            this.cardController.UpdateCharacter(currentCard, false, false);
        }

		public void HandleClickOnItem()
		{
			if (this.ClickOnItemEvent != null)
			{
				this.ClickOnItemEvent();
			}
		}
    }
}
